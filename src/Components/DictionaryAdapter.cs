/*
 * Wraps an IDictionary so lookups return a default instead of failing, and adds a reverse lookup;
 * PacketsManager uses it to find headers.
 */
namespace Project_habSock3t.Components
{
    using global::System;
    using global::System.Collections.Generic;

    class DictionaryAdapter<TKey, TValue> : IDisposable
    {
        public IDictionary<TKey, TValue> Dictionary;

        public DictionaryAdapter(IDictionary<TKey, TValue> Dictionary)
        {
            this.Dictionary = Dictionary;
        }

        /// <summary>
        /// Returns default(TValue) when the key is absent, so an int dictionary gives 0 for an
        /// unknown key.
        /// </summary>
        public TValue TryGetValue(TKey Key)
        {
            TValue Ret;
            this.Dictionary.TryGetValue(Key, out Ret);

            return Ret;
        }

        /// <summary>
        /// Scans every pair and returns the first key whose value Equals the argument, or
        /// default(TKey) if none matches.
        /// </summary>
        public TKey TryGetKey(TValue Value)
        {
            foreach (KeyValuePair<TKey, TValue> Item in this.Dictionary)
            {
                if (Item.Value.Equals(Value))
                {
                    return Item.Key;
                }
            }

            return default(TKey);
        }

        public void Dispose()
        {
            this.Dictionary = null;
        }
    }
}
