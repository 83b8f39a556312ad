/*
 * Analysis backend that turns each call into a Plugins.Analytics.Send call. The first argument is
 * a command name such as "onEvent" or "startLevel", followed by the call's own arguments. Calls
 * whose required string argument is null are dropped silently. The two event methods first flatten
 * the attribute dictionary into a JSON object whose values are all strings.
 */
using System;
using System.Collections.Generic;
using SimpleJson;


namespace Com.Calvalin.Unity.Plugin
{
    public class UMengAnalysis : Analysis
    {
        private const string TAG = "UMengAnalysis";//XLog的TAG

        public UMengAnalysis() { }

        /// <summary>
        /// Both appKey and channel must be non-null, or nothing is sent.
        /// </summary>
        public void Init(string appKey, string channel)
        {
            if (appKey == null || channel == null)
            {
                return;
            }
            Plugins.Analytics.Send("init", appKey, channel);
        }

        public void OnEvent(string eventId, Dictionary<string, Object> dic)
        {
            if (eventId == null)
            {
                return;
            }

            // A null dictionary is treated as empty, which yields an empty JSON object.
            if (dic == null)
            {
                dic = new Dictionary<string, Object>();
            }

            // Preset so that if building the object throws, the error is logged and the event is
            // still sent with an empty attribute object.
            string json = "{}";
            try
            {
                JsonNode jsonNode = new JsonNode(NodeType.Object);
                // Keys that are null or empty are skipped. Null values become empty strings, and
                // any other value is stored as its ToString text, so numbers arrive as strings.
                // Example: {"coins": 50, "map": null, "": "x"} becomes an object with coins "50"
                // and map "", and no entry for the empty key.
                foreach (KeyValuePair<String, Object> pair in dic)
                {
                    string key = pair.Key;
                    if (key == null || key.Equals(string.Empty))
                    {
                        continue;
                    }

                    Object value = pair.Value;
                    if (value == null)
                    {
                        jsonNode.AddSubNode(pair.Key, new JsonNode(string.Empty));
                    }
                    else
                    {

                        jsonNode.AddSubNode(pair.Key, new JsonNode(pair.Value.ToString()));
                    }
                }
                json = jsonNode.ToJson();
            }
            catch (Exception e)
            {
                XLog.LogError(TAG, e.Message);
            }
            Plugins.Analytics.Send("onEvent", eventId, json);
        }

        /// <summary>
        /// Same flattening as OnEvent, sent under the "onImportantEvent" command.
        /// </summary>
        public void OnImportantEvent(string eventId, Dictionary<string, Object> dic)
        {
            if (eventId == null)
            {
                return;
            }

            if (dic == null)
            {
                dic = new Dictionary<string, Object>();
            }

            string json = "{}";
            try
            {
                JsonNode jsonNode = new JsonNode(NodeType.Object);
                foreach (KeyValuePair<String, Object> pair in dic)
                {
                    string key = pair.Key;
                    if (key == null || key.Equals(string.Empty))
                    {
                        continue;
                    }

                    Object value = pair.Value;
                    if (value == null)
                    {
                        jsonNode.AddSubNode(pair.Key, new JsonNode(string.Empty));
                    }
                    else
                    {
                        jsonNode.AddSubNode(pair.Key, new JsonNode(pair.Value.ToString()));
                    }
                }
                json = jsonNode.ToJson();
            }
            catch (Exception e)
            {
                XLog.LogError(TAG, e.Message);
            }
            Plugins.Analytics.Send("onImportantEvent", eventId, json);
        }

        /// <summary>
        /// The level and item methods drop the call only when the string argument is null; an empty
        /// string is still sent.
        /// </summary>
        public void StartLevel(string level)
        {
            if (level == null)
            {
                return;
            }
            Plugins.Analytics.Send("startLevel", level);
        }

        public void FinishLevel(string level)
        {
            if (level == null)
            {
                return;
            }
            Plugins.Analytics.Send("finishLevel", level);
        }

        public void FailLevel(string level)
        {
            if (level == null)
            {
                return;
            }
            Plugins.Analytics.Send("failLevel", level);
        }

        /// <summary>
        /// The numeric arguments are forwarded without range checks, so zero or negative amounts
        /// reach Send as given.
        /// </summary>
        public void Pay(double money, string item, int number, double price, int payChannel)
        {
            if (item == null)
            {
                return;
            }
            Plugins.Analytics.Send("pay", money, item, number, price, payChannel);
        }

        public void Buy(string item, int number, double price)
        {
            if (item == null)
            {
                return;
            }
            Plugins.Analytics.Send("buy", item, number, price);
        }

        public void Use(string item, int number, double price)
        {
            if (item == null)
            {
                return;
            }
            Plugins.Analytics.Send("use", item, number, price);
        }

        public void bonus(string item, int number, double price, int trigger)
        {
            if (item == null)
            {
                return;
            }
            Plugins.Analytics.Send("bonus", item, number, price, trigger);
        }
    }
}
