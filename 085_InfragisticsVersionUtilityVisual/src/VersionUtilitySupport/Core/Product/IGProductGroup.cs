using System.Collections.Generic;

namespace Infragistics.VersionUtilitySupport.Core.Product
{
    /// <summary>
    /// The volumes installed for one product (e.g. "Windows Forms"), one per volume and CLR.
    /// </summary>
    public class IGProductGroup
    {
        public IGProductGroup(string name)
        {
            this.Name = name;
            this.Volumes = new List<IGProduct>();
        }

        public string Name { get; private set; }

        public List<IGProduct> Volumes { get; private set; }
    }
}
