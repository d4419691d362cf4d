using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A model of a client widget: the option store plus the client events, which are written into
    /// the options object as function literals.
    /// </summary>
    public abstract class ModelWidgetBase : ModelBase
    {
        private Dictionary<string, string> _clientEvents;

        /// <summary>
        /// Holds key-value pairs of event name to JavaScript function (a function name or a
        /// function literal).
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
        /// The client events that are not written into the options store; a renderer that cannot
        /// put functions into the options adds these by script of its own.
        /// </summary>
        public Dictionary<string, string> FixedClientEvents { get; set; }

        /// <summary>
        /// Adds or replaces one client event.
        /// </summary>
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

        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            EnsureClientEvents(store, true);
            return base.JsonFromModelStore(store);
        }
    }
}
