// Stand-in for the dashboard server SDK's portable collections, JSON and string/date helpers
// (the SDK is not in the tree). Only the members the data providers call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;

namespace Infragistics
{
    public class CPReadOnlyList : List<object>
    {
    }

    public class CPList : CPReadOnlyList
    {
    }

    public class CPDictionary : Dictionary<string, object>
    {
    }

    public static class CPStringUtility
    {
        public static bool IsNullOrEmpty(string s)
        {
            return string.IsNullOrEmpty(s);
        }
    }

    /// <summary>A parsed JSON object (string keys; lists and nested objects as parsed).</summary>
    public class CPJSONObject
    {
        private readonly IDictionary<string, object> _values;

        public CPJSONObject(IDictionary<string, object> values)
        {
            _values = values ?? new Dictionary<string, object>();
        }

        public static CPJSONObject CreateFromJSONObject(object o)
        {
            if (o is CPJSONObject) return (CPJSONObject)o;
            return o is IDictionary<string, object> ? new CPJSONObject((IDictionary<string, object>)o) : null;
        }

        public bool ContainsKey(string key)
        {
            return _values.ContainsKey(key);
        }

        public string ResolveStringForKey(string key)
        {
            object v;
            if (!_values.TryGetValue(key, out v) || v == null) return null;
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public long ResolveLongForKey(string key)
        {
            object v;
            if (!_values.TryGetValue(key, out v) || v == null) return 0;
            return Convert.ToInt64(v, CultureInfo.InvariantCulture);
        }

        public CPJSONObject ResolveJSONForKey(string key)
        {
            object v;
            return _values.TryGetValue(key, out v) ? CreateFromJSONObject(v) : null;
        }

        public CPList ResolveListForKey(string key)
        {
            object v;
            if (!_values.TryGetValue(key, out v) || !(v is IEnumerable) || v is string) return null;
            CPList list = new CPList();
            foreach (object item in (IEnumerable)v) list.Add(item);
            return list;
        }
    }

    public static class NativeJSONUtility
    {
        public static string Serialize(object value)
        {
            return new JavaScriptSerializer().Serialize(value);
        }

        /// <summary>Parses a JSON object; null when the text is not a JSON object.</summary>
        public static Dictionary<string, object> Deserialize(string json)
        {
            try
            {
                return new JavaScriptSerializer().DeserializeObject(json) as Dictionary<string, object>;
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }

    public static class NativeStringUtility
    {
        public static bool IsNullOrWhiteSpace(string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }

        public static double ParseCultureInvariantNumber(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }

    public static class NativeDateUtility
    {
        public static DateTime? ConvertTimeInSecondsToDate(long seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
        }

        public static string GetStringForDate(DateTime value, string format, bool invariant)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }
    }

    public static class NativeDateTimeParser
    {
        public static DateTime? ParseUnixTimestamp(long milliseconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds);
        }
    }

    public static class ISO8601DateParser
    {
        private static readonly string[] Formats =
        {
            "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss",
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "HH:mm:ss", "HH:mm:ss.FFFFFFF"
        };

        /// <summary>Null when the text is no ISO 8601 date, date-time or time.</summary>
        public static DateTime? TryParse(string value)
        {
            DateTime d;
            if (DateTime.TryParseExact(value, Formats, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out d))
                return d;
            return null;
        }
    }

    public static class NativeNullableUtility
    {
        public static bool IsNullDateTime(DateTime? d)
        {
            return !d.HasValue;
        }

        public static DateTime UnwrapDateTime(DateTime? d)
        {
            return d.Value;
        }
    }

    public delegate void DoubleObjectBlock(object o1, object o2);

    /// <summary>Receives the events of a JSON document read as a stream.</summary>
    public interface JsonPushEventHandler
    {
        void DidStartDocument();
        void DidEndDocument();
        void DidStartDictionary();
        void DidEndDictionary();
        void DidStartArray();
        void DidEndArray();
        void DidMapKey(string key);
        void DidAddBoolean(bool value);
        void DidAddFloat(double value);
        void DidAddInteger(long value);
        void DidAddNull();
        void DidAddString(string value);
    }

    /// <summary>Reads JSON text from a reader and raises the handler's events in document order.</summary>
    public class JsonPushParser
    {
        private readonly System.IO.TextReader _reader;
        private readonly JsonPushEventHandler _handler;

        public JsonPushParser(System.IO.TextReader reader, JsonPushEventHandler handler)
        {
            _reader = reader;
            _handler = handler;
        }

        public void Parse()
        {
            _handler.DidStartDocument();
            ParseValue();
            _handler.DidEndDocument();
        }

        private int Next()
        {
            int c;
            do { c = _reader.Read(); } while (c >= 0 && char.IsWhiteSpace((char)c));
            return c;
        }

        private int PeekNonSpace()
        {
            while (_reader.Peek() >= 0 && char.IsWhiteSpace((char)_reader.Peek())) _reader.Read();
            return _reader.Peek();
        }

        private void ParseValue()
        {
            int c = PeekNonSpace();
            if (c == '{')
            {
                _reader.Read();
                _handler.DidStartDictionary();
                if (PeekNonSpace() == '}') { _reader.Read(); _handler.DidEndDictionary(); return; }
                while (true)
                {
                    if (Next() != '"') throw new FormatException("JSON: key expected");
                    _handler.DidMapKey(ReadString());
                    if (Next() != ':') throw new FormatException("JSON: ':' expected");
                    ParseValue();
                    int sep = Next();
                    if (sep == '}') break;
                    if (sep != ',') throw new FormatException("JSON: ',' or '}' expected");
                }
                _handler.DidEndDictionary();
            }
            else if (c == '[')
            {
                _reader.Read();
                _handler.DidStartArray();
                if (PeekNonSpace() == ']') { _reader.Read(); _handler.DidEndArray(); return; }
                while (true)
                {
                    ParseValue();
                    int sep = Next();
                    if (sep == ']') break;
                    if (sep != ',') throw new FormatException("JSON: ',' or ']' expected");
                }
                _handler.DidEndArray();
            }
            else if (c == '"')
            {
                _reader.Read();
                _handler.DidAddString(ReadString());
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                while (_reader.Peek() >= 0 && ",}] \t\r\n".IndexOf((char)_reader.Peek()) < 0) sb.Append((char)_reader.Read());
                string token = sb.ToString();
                if (token == "null") _handler.DidAddNull();
                else if (token == "true") _handler.DidAddBoolean(true);
                else if (token == "false") _handler.DidAddBoolean(false);
                else if (token.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0) _handler.DidAddFloat(double.Parse(token, CultureInfo.InvariantCulture));
                else if (token.Length > 0) _handler.DidAddInteger(long.Parse(token, CultureInfo.InvariantCulture));
                else throw new FormatException("JSON: value expected");
            }
        }

        private string ReadString()
        {
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                int c = _reader.Read();
                if (c < 0) throw new FormatException("JSON: unterminated string");
                if (c == '"') return sb.ToString();
                if (c != '\\') { sb.Append((char)c); continue; }
                int e = _reader.Read();
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 't': sb.Append('\t'); break;
                    case 'r': sb.Append('\r'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        char[] hex = new char[4];
                        _reader.Read(hex, 0, 4);
                        sb.Append((char)Convert.ToInt32(new string(hex), 16));
                        break;
                    default: sb.Append((char)e); break;
                }
            }
        }
    }
}
