/*
 * Holds a static five-string handler and a private method that calls it with fixed sample
 * arguments.
 */
using System;

namespace Simulator
{
    public class Mediator
    {
        public static Func<string, string, string, string, string, InputMessage> handler;

        InputMessage RequestSampleInput()
        {
            var message = handler("1", "1", "3", "4", "5");
            return message;
        }

     
    }
}
