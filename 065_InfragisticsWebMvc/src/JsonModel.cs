namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A model whose JSON is given ready made: ToJson returns the given text as is.
    /// </summary>
    internal class JsonModel : ModelBase
    {
        private readonly string _json;

        public JsonModel(string json)
        {
            _json = json;
        }

        public override string ToJson()
        {
            return _json;
        }
    }
}
