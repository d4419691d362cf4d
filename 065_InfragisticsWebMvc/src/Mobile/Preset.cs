/*
 * Abstract base for preset models that keep a display Text value in the model store under the
 * "text" key.
 */
using System.Data.Linq.Mapping;
using System.Web.Mvc;
using Infragistics.JSON;

namespace Infragistics.Web.Mvc.Mobile
{
    public abstract class Preset : MobileModelBase
    {
        public Preset() : base() { }

        public string Text
        {
            get { return GetString("text"); }
            set { SetString("text", value); }
        }    
    }
}
