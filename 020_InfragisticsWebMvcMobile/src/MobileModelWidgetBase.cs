using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// A mobile widget model with client events. Rendered as data- attributes the events cannot
    /// go into the markup, so they are kept in FixedClientEvents for the renderer's own script;
    /// in JSON they are written as function literals.
    /// </summary>
    public abstract class MobileModelWidgetBase : MobileModelBase
    {
        private Dictionary<string, string> _clientEvents;

        /// <summary>
        /// Holds key-value pairs of event name to JavaScript function.
        /// </summary>
        public Dictionary<string, string> ClientEvents
        {
            get
            {
                if (_clientEvents == null)
                {
                    _clientEvents = new Dictionary<string, string>();
                }
                return _clientEvents;
            }
            set { _clientEvents = value; }
        }

        /// <summary>
        /// The client events the renderer writes by script, filled when the model is turned into
        /// attributes.
        /// </summary>
        public Dictionary<string, string> FixedClientEvents { get; set; }

        public void AddClientEvent(string eventName, string jsFunction)
        {
            ClientEvents[eventName] = jsFunction;
        }

        /// <summary>
        /// Moves the client events into the store as JavaScript literals (inStore true) or into
        /// FixedClientEvents (inStore false).
        /// </summary>
        protected void EnsureClientEvents(IDictionary<string, object> store, bool inStore)
        {
            if (_clientEvents == null || _clientEvents.Count == 0)
            {
                return;
            }
            if (inStore)
            {
                foreach (KeyValuePair<string, string> ev in _clientEvents)
                {
                    if (ev.Value == null)
                    {
                        store.Remove(ev.Key);
                    }
                    else
                    {
                        store[ev.Key] = new JSLiteral(ev.Value);
                    }
                }
            }
            else
            {
                FixedClientEvents = new Dictionary<string, string>(_clientEvents);
                foreach (string key in _clientEvents.Keys)
                {
                    store.Remove(key);
                }
            }
        }

        protected override IDictionary<string, object> HtmlFromModelStore(string key, IDictionary<string, object> store)
        {
            EnsureClientEvents(store, false);
            return base.HtmlFromModelStore(key, store);
        }

        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            EnsureClientEvents(store, true);
            return base.JsonFromModelStore(store);
        }
    }
}
