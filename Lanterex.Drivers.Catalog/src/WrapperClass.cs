using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Relays status events; derives from MarshalByRefObject so it can be called across AppDomains.
    /// </summary>
    public class WrapperClass : MarshalByRefObject
    {
        private MessageHandler messageReceived;
        
        /// <summary>
        /// Add and remove use compare-and-swap so concurrent subscribers never lose one another's
        /// handlers.
        /// </summary>
        public event MessageHandler WrapperMessageReceived
        {
            add
            {
                MessageHandler expected;
                MessageHandler current = this.messageReceived;
                do
                {
                    // Loop until the combined delegate has been stored without
                    // another thread changing the field in between.
                    expected = current;
                    MessageHandler updated = (MessageHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.messageReceived, updated, expected);
                } while (current != expected);
            }
            remove
            {
                MessageHandler expected;
                MessageHandler current = this.messageReceived; 
                do                          
                { 
                    expected = current; 
                    MessageHandler updated = (MessageHandler)System.Delegate.Remove(expected, value); 
                    current = System.Threading.Interlocked.CompareExchange(ref this.messageReceived, updated, expected);
                } while (current != expected);
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void WrapperMessageReceivedHandler(StatusEventArgs e)
        {
            //Return if there is no event handler.
            if (messageReceived != null)
            {
                //Call the event.
                messageReceived(e);
            }
        }
        #region MarshalByRef infinite lifetime support
        
        // This overrides infinite lifetime service for Remoting.
        // Doing this though will keep the object alive until the AppDomain 
        // is unloaded.
        public override Object InitializeLifetimeService()
        {
            // Null lease means no expiry.
            return null;
        }
        #endregion

    }
}
