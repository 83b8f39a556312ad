/*
 * Analytics plugin contract covering setup with an app key and channel, events with key-value
 * data, level start, finish and fail tracking, and money and item reporting.
 */
namespace Com.Calvalin.Unity.Plugin {
	using System.Collections.Generic;

    public interface Analysis
    {
        /// <summary>
        /// Takes the app key and channel, and runs before the other calls.
        /// </summary>
        void Init(string appKey, string channel);

        void OnImportantEvent(string eventId, Dictionary<string, object> dic);
        void OnEvent(string eventId, Dictionary<string, object> dic);

        void StartLevel(string level);
        void FinishLevel(string level);
        void FailLevel(string level);

        /// <summary>
        /// Reports a payment, with the item, count, unit price and payment channel.
        /// </summary>
        void Pay(double money, string item, int number, double price, int payChannel);
        void Buy(string item, int number, double price);
        void Use(string item, int number, double price);
        void bonus(string item, int number, double price, int trigger);
    }
}
