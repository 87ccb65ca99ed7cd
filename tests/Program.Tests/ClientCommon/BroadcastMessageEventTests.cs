/*
 * Checks that wrapping a broadcast message in its event view model carries the message's effective
 * date over as the event's start.
 */
using System;
using NORDABEX.UMS.Client.Common.ViewModels.UI;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.ClientCommon
{
    public class BroadcastMessageEventTests
    {
        // A broadcast message shown among the user's events starts on its own effective date.
        [Fact]
        public void TheEventStartsOnTheMessagesEffectiveDate()
        {
            var message = new BroadcastMessage
            {
                NoteID = 7,
                Subject = "Office closed",
                EffectiveDate = new DateTime(2024, 3, 1),
                ExpirationDate = new DateTime(2024, 3, 31)
            };

            var ev = new BroadcastMessageEventViewModel(message);

            // 1 March differs from the expiration date, 31 March, so a start taken from the wrong
            // date would fail here.
            Assert.Equal(new DateTime(2024, 3, 1), ev.EffectiveDate);
        }
    }
}
