/*
 * Defines one callback through which an observer receives the object that notified it.
 */
using System;

namespace ObserverPattern
{
    public interface Observer
    {
        void Update(Object sender);
    }
}
