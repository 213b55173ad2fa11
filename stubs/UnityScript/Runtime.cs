// A stand-in for the UnityScript runtime (UnityScript.Lang and Boo.Lang): only the members the scripts call.
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
    /// <summary>A growable list of objects; a set past the end grows it.</summary>
    public class Array : IEnumerable
    {
        private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

        public int length => items.Count;

        public object this[int index]
        {
            get => items[index];
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }

        public void Push(object value) => items.Add(value);

        public object Pop()
        {
            object last = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return last;
        }

        public void RemoveAt(int index) => items.RemoveAt(index);

        public IEnumerator GetEnumerator() => items.GetEnumerator();

        public static implicit operator Array(System.Array values)
        {
            Array array = new Array();
            foreach (object value in values) array.Push(value);
            return array;
        }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);
    }
}

namespace Boo.Lang
{
    public class List<T> : System.Collections.Generic.List<T>
    {
    }
}
