/*
 * Two static helpers: one rounds a positive int up to a power of two by filling in the bits below
 * its highest set bit, and the other counts a sequence through a collection's Count when it has
 * one, or else by enumerating it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace DequeUtility
{
    class Utility
    {
        public static int ClosestPowerOfTwoGreaterThan(int x)
        {
            // Subtracting one first keeps exact powers as they are: 8 becomes 7, stays 7 after the
            // shifts and returns 8, while 5 becomes 4, fills to 7 and returns 8.
            x--;
            x |= x >> 1;
            x |= x >> 2;
            x |= x >> 4;
            x |= x >> 8;
            x |= x >> 16;
            return x + 1;
        }

        public static int Count<TSource>(IEnumerable<TSource> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            ICollection<TSource> collectionoft = source as ICollection<TSource>;
            if (collectionoft != null)
            {
                return collectionoft.Count;
            }

            ICollection collection = source as ICollection;
            if (collection != null)
            {
                return collection.Count;
            }

            int count = 0;
            using (IEnumerator<TSource> e = source.GetEnumerator())
            {
                // Checked arithmetic makes a sequence longer than int.MaxValue throw
                // OverflowException.
                checked
                {
                    while (e.MoveNext())
                    {
                        count++;
                    }
                }
            }

            return count;
        }
    }
}
