/*
 * Carries one string value in an event's arguments.
 */
using System;

namespace CX1200Test
{
    public class StringEventArgs : EventArgs
    {
        public string stringArg { get; set; }
        public StringEventArgs()
        {
        }
    }
}
