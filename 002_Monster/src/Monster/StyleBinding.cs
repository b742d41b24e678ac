/*
 * Indexer exposing ResHelper.Find so bindings can fetch themed resources by key.
 */
using System.Windows;

namespace Monster
{
    public class StyleBinding
    {
        public object this[string key]
        {
            get { return ResHelper.Find(key); }
        }
    }
}
