using System;
using Soltera.Utilities;
using Xunit;

namespace Program.Tests.Payments
{
    public class SolteraObjectHelperTests
    {
        private class Publisher
        {
            public event EventHandler<EventArgs> Changed;

            public void Clear() { ObjectHelper.RemoveEventSubscribers(ref Changed); }

            public bool HasSubscribers { get { return Changed != null; } }
        }

        // As a class that owns the event clears it: every subscriber is gone from the event itself.
        [Fact]
        public void RemoveEventSubscribers_ClearsTheOwnersEvent()
        {
            var publisher = new Publisher();
            publisher.Changed += (s, e) => { };
            publisher.Changed += (s, e) => { };

            publisher.Clear();

            Assert.False(publisher.HasSubscribers);
        }
    }
}
