/*
 * Process-wide analytics front: one eagerly created instance holds an Analysis backend, a
 * UMengAnalysis made in the private constructor, and every public method forwards its arguments
 * unchanged to that backend when it is non-null. Callers reach it only through Instance, so
 * swapping the backend means changing the constructor alone.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

namespace Com.Calvalin.Unity.Plugin
{
    public class CalvalinAnalysis : Analysis
    {
        //统计实例
        private Analysis analysis;

        //单例对象
        static private CalvalinAnalysis instance = new CalvalinAnalysis();
        public static CalvalinAnalysis Instance
        {
            get
            {
                return instance;
            }
        }

        private CalvalinAnalysis()
        {
            analysis = new UMengAnalysis();
        }

        public void Init(string appKey, string channel)
        {
            if (analysis != null)
            {
                analysis.Init(appKey, channel);
            }
        }

        /// <summary>
        /// The dictionary defaults to null here and is passed on as null; UMengAnalysis replaces a
        /// null dictionary with an empty one.
        /// </summary>
        public void OnEvent(string eventId, Dictionary<string, Object> dic = null)
        {
            if (analysis != null)
            {
                analysis.OnEvent(eventId, dic);
            }
        }

        public void OnImportantEvent(string eventId, Dictionary<string, Object> dic = null)
        {
            if (analysis != null)
            {
                analysis.OnImportantEvent(eventId, dic);
            }
        }

        public void StartLevel(string level)
        {
            if(analysis != null)
            { 
                analysis.StartLevel(level);
            }
        }

        public void FinishLevel(string level)
        {
            if (analysis != null)
            {
                analysis.FinishLevel(level);
            }
        }

        public void FailLevel(string level)
        {
            if (analysis != null)
            {
                analysis.FailLevel(level);
            }
        }

        public void Pay(double money, string item, int number, double price, int payChannel)
        {
            if (analysis != null)
            {
                analysis.Pay(money, item, number, price, payChannel);
            }
        }

        public void Buy(string item, int number, double price)
        {
            if (analysis != null)
            {
                analysis.Buy(item, number, price);
            }
        }

        public void Use(string item, int number, double price)
        {
            if (analysis != null)
            {
                analysis.Use(item, number, price);
            }
        }

        public void bonus(string item, int number, double price, int trigger)
        {
            if (analysis != null)
            {
                analysis.bonus(item, number, price, trigger);
            }
        }
    }
}
