/*
 * OpenStreetMap background wrapper and model; they add nothing to the background base and take no
 * key.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class OpenStreetMaps : BackgroundContent<OpenStreetMapsModel>
    {
    }

    public class OpenStreetMapsModel : BackgroundContentModel 
	{
    }
}
