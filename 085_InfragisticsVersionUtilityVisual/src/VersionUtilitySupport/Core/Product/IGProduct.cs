namespace Infragistics.VersionUtilitySupport.Core.Product
{
    /// <summary>
    /// One installed product volume: its name, volume as a whole number ("191" for 19.1), CLR
    /// ("CLR4x") and the folder holding its assemblies.
    /// </summary>
    public class IGProduct
    {
        public string ShortName { get; set; }

        public string Volume { get; set; }

        public string Clr { get; set; }

        public string AssemblyPath { get; set; }

        /// <summary>
        /// The name and volume, e.g. "Windows Forms 19.1"; ProductUtilities.ParseOutVolumeOnly
        /// reads the volume back out of it.
        /// </summary>
        public override string ToString()
        {
            return ShortName + " " + (Volume.Length > 1 ? Volume.Insert(Volume.Length - 1, ".") : Volume);
        }
    }
}
