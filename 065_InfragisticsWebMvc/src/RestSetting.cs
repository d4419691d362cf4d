namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The server endpoints a REST-bound grid sends its created, updated and removed records to.
    /// </summary>
    public class RestSetting : ModelBase
    {
        public RestVerbSetting Create
        {
            get { return GetModel<RestVerbSetting>("create"); }
            set { SetModel<RestVerbSetting>("create", value); }
        }

        public RestVerbSetting Update
        {
            get { return GetModel<RestVerbSetting>("update"); }
            set { SetModel<RestVerbSetting>("update", value); }
        }

        public RestVerbSetting Remove
        {
            get { return GetModel<RestVerbSetting>("remove"); }
            set { SetModel<RestVerbSetting>("remove", value); }
        }

        /// <summary>
        /// This is one content type for the whole setting, shared by all three endpoints.
        /// </summary>
        public string ContentType
        {
            get { return GetString("contentType"); }
            set { SetString("contentType", value); }
        }
    }

    /// <summary>
    /// One REST endpoint: its URL and whether records are sent together (batch).
    /// </summary>
    public class RestVerbSetting : ModelBase
    {
        public string Url
        {
            get { return GetString("url"); }
            set { SetString("url", value); }
        }

        public bool? Batch
        {
            get { return GetBool("batch"); }
            set { SetBool("batch", value); }
        }
    }

    /// <summary>
    /// Builds a grid's RestSetting.
    /// </summary>
    public class RestSettingBuilder<T> where T : class
    {
        /// <summary>
        /// Settings returns this same instance, so calls made after it has been read still change
        /// it.
        /// </summary>
        private RestSetting settings = new RestSetting();

        public RestSetting Settings
        {
            get { return settings; }
        }

        public RestSettingBuilder<T> Create(string url, bool? batch = null)
        {
            // Each call replaces the whole create setting. With batch left at null, the call gives
            // no batch value of its own.
            settings.Create = new RestVerbSetting { Url = url, Batch = batch };
            return this;
        }

        public RestSettingBuilder<T> Update(string url, bool? batch = null)
        {
            settings.Update = new RestVerbSetting { Url = url, Batch = batch };
            return this;
        }

        public RestSettingBuilder<T> Remove(string url, bool? batch = null)
        {
            settings.Remove = new RestVerbSetting { Url = url, Batch = batch };
            return this;
        }

        public RestSettingBuilder<T> ContentType(string contentType)
        {
            settings.ContentType = contentType;
            return this;
        }
    }
}
