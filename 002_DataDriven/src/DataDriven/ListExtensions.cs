/*
 * Adds queue operations to LinkedList for the manager's data queue. Dequeue takes from the front
 * and throws on an empty list.
 */
using System;
using System.Collections.Generic;

namespace DataDriven
{
    internal static class ListExtensions
    {
        public static void Enqueue<T>(this LinkedList<T> list, T item)
        {
            list.AddLast(item);
        }

        public static T Dequeue<T>(this LinkedList<T> list)
        {
            if(list.Count == 0)
                throw new InvalidOperationException("List is empty.");
            T t = list.First.Value;
            list.RemoveFirst();
            return t;
        }
    }
}
