using System;

namespace EasyAccounting.Report
{
    /// <summary>
    /// The company's assets, from the asset list's table. Assets carry no date, so the dates select
    /// nothing.
    /// </summary>
    public class AssetReportForm : DateReportForm
    {
        public AssetReportForm()
            : base("گزارش دارایی ها", "شماره", "نام دارایی", "توضیحات")
        {
            HasSum = false;
        }

        protected override void FillRows(DateTime? from, DateTime? to)
        {
            ReadRows("SELECT AssetID, AssetName, AssetDesc FROM tblAssets ORDER BY AssetID", null, from, to, r => AddRow(0, r["AssetID"].ToString(), r["AssetName"].ToString(), r["AssetDesc"].ToString()));
        }
    }
}
