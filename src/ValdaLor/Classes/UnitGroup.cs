/*
 * Defines a unit category that pairs an English name with a Persian display name. A static
 * constructor fills the shared UnitGroups list with eight fixed categories before the type is
 * first used. UnitGroups is a public mutable field, so any caller can add entries to the list or
 * replace it entirely.
 */
namespace ValdaLor.Classes
{
    using System.Collections.Generic;

    public class UnitGroup
    {
        public static List<UnitGroup> UnitGroups;
        static UnitGroup()
        {
            List<UnitGroup> unitGroups = new List<UnitGroup>();
            unitGroups.Add(new UnitGroup("Weight", "وزن"));
            unitGroups.Add(new UnitGroup("Length", "طول"));
            unitGroups.Add(new UnitGroup("Area", "مساحت"));
            unitGroups.Add(new UnitGroup("Volume", "حجم"));
            unitGroups.Add(new UnitGroup("Word", "كلمه"));
            unitGroups.Add(new UnitGroup("Image", "تصوير"));
            unitGroups.Add(new UnitGroup("Time", "زمان"));
            unitGroups.Add(new UnitGroup("Temperature", "دما"));
            UnitGroups = unitGroups;
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _PersianName;
        public string PersianName
        {
            get { return _PersianName; }
            set { _PersianName = value; }
        }


        public UnitGroup(string name, string persianName )
        {
            this.Name = name;
            this.PersianName = persianName;
        }

        /// <summary>
        /// Produces the Persian name, then the English name, each followed by " - ", so the result
        /// ends with a trailing separator.
        /// </summary>
        public override string ToString()
        {
            return this.PersianName + " - " + this.Name + " - ";
        }
    }
}
