namespace ValdaLor.Classes
{
    /// <summary>
    /// Report charts.
    /// </summary>
    public class Chart
    {
        /// <summary>
        /// The kind of chart; its name is written into the chart script, Pie3D as a pie with the
        /// 3D option.
        /// </summary>
        public enum ChartModel
        {
            Pie, Pie3D
        }
    }
}
