// Stand-in for the DeltaDNA analytics SDK's events and products (GameEvent, Product): named parameter bags that chain.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DeltaDNA
{
    public class GameEvent<T> where T : GameEvent<T>
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public GameEvent(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public T AddParam(string key, object value)
        {
            parameters[key] = value;
            return (T)this;
        }

        /// <summary>{ "eventName": name, "eventParams": { ... } }, products as nested dictionaries.</summary>
        public Dictionary<string, object> AsDictionary()
        {
            return new Dictionary<string, object>
            {
                { "eventName", Name },
                { "eventParams", Params.Expand(parameters) }
            };
        }
    }

    public class GameEvent : GameEvent<GameEvent>
    {
        public GameEvent(string name) : base(name) { }
    }

    public class Product<T> where T : Product<T>
    {
        Dictionary<string, object> realCurrency;
        readonly List<object> virtualCurrencies = new List<object>();
        /// <summary>
        /// Nothing in this stub adds to this list, so AsDictionary never outputs "items"; the SDK's
        /// Product fills it through AddItem.
        /// </summary>
        readonly List<object> items = new List<object>();

        public T SetRealCurrency(string type, int amount)
        {
            realCurrency = new Dictionary<string, object> { { "realCurrencyType", type }, { "realCurrencyAmount", amount } };
            return (T)this;
        }

        public T AddVirtualCurrency(string name, string type, int amount)
        {
            virtualCurrencies.Add(new Dictionary<string, object>
            {
                { "virtualCurrency", new Dictionary<string, object>
                    {
                        { "virtualCurrencyName", name }, { "virtualCurrencyType", type }, { "virtualCurrencyAmount", amount }
                    }
                }
            });
            return (T)this;
        }

        public Dictionary<string, object> AsDictionary()
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            if (realCurrency != null) d["realCurrency"] = realCurrency;
            if (virtualCurrencies.Count > 0) d["virtualCurrencies"] = virtualCurrencies;
            if (items.Count > 0) d["items"] = items;
            return d;
        }

        /// <summary>An amount in the currency's smallest unit (4.99 USD -> 499, 500 JPY -> 500). 0 for a missing code.</summary>
        public static int ConvertCurrency(string code, decimal value)
        {
            if (string.IsNullOrEmpty(code))
            {
                Debug.LogWarning("[DeltaDNA stand-in] ConvertCurrency: no currency code");
                return 0;
            }
            int exponent = 2;
            switch (code.ToUpperInvariant())
            {
                case "BIF": case "CLP": case "DJF": case "GNF": case "ISK": case "JPY": case "KMF": case "KRW":
                case "PYG": case "RWF": case "UGX": case "UYI": case "VND": case "VUV": case "XAF": case "XOF": case "XPF":
                    exponent = 0;
                    break;
                case "BHD": case "IQD": case "JOD": case "KWD": case "LYD": case "OMR": case "TND":
                    exponent = 3;
                    break;
            }
            decimal scaled = value;
            for (int i = 0; i < exponent; i++) scaled *= 10;
            return (int)Math.Floor(scaled);
        }
    }

    public class Product : Product<Product>
    {
    }

    internal static class Params
    {
        internal static Dictionary<string, object> Expand(Dictionary<string, object> source)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> p in source) d[p.Key] = Value(p.Value);
            return d;
        }

        static object Value(object v)
        {
            Product product = v as Product;
            if (product != null) return product.AsDictionary();
            Dictionary<string, object> dict = v as Dictionary<string, object>;
            if (dict != null) return Expand(dict);
            return v;
        }
    }
}
