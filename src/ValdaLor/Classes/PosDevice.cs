namespace ValdaLor.Classes
{
    /// <summary>
    /// A card terminal's kind in Pos.PosDeviceList: its ID is the Pos.DeviceID that picks the
    /// payment path, its name is shown in the terminal list.
    /// </summary>
    public class PosDevice
    {
        public int ID;
        public string Name;

        public PosDevice(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
