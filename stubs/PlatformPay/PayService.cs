// Stand-in for the platform's payment service (the TV platform's billing, outside code that no
// package registry serves). It takes no money: every order is answered as not paid. Only a test
// may make it pay (PaysForTests), so no start, setting or key can buy anything.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace PlatformPay
{
    public static class PayService
    {
        internal static bool PaysForTests;

        /// <summary>Asks the platform to pay for the item; the answer comes to onResult (item, paid).</summary>
        public static void Order(int payCode, Action<int, bool> onResult)
        {
            UnityEngine.Debug.Log("PayService: order " + payCode + (PaysForTests ? " paid" : " not paid"));
            onResult(payCode, PaysForTests);
        }
    }
}
