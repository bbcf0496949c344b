using System;
using System.Collections.Generic;
using System.Diagnostics;
using static WLAN_Library.Elements.WLAN.WLANImport;

namespace WLAN_Library.Elements.WLAN
{
    /// <summary>Provides a class for notifications.</summary>
    public class WLANNotifier
    {
        /// <summary>Returns the call back function.</summary>
        public WLAN_NOTIFICATION_CALLBACK CallBack { get; private set; }

        /// <summary>Used for every possible notification.</summary>
        private class Item
        {
            /// <summary>The source (think type).</summary>
            public WLAN_NOTIFICATION_SOURCE_FLAGS Source { get; private set; }
            /// <summary>The code within the source (think specific).</summary>
            public Object Code { get; private set; }
            /// <summary>The GUID of the interface.</summary>
            public Guid InterfaceGUID { get; private set; }
            /// <summary>Extra data within the notification (if any).</summary>
            public Object Extra { get; private set; }

            /// <summary>Creates a new instance of the <see cref="Item"/> class.</summary>
            /// <param name="TheSource">The source (think type).</param>
            /// <param name="TheCode">The code within the source (think specific).</param>
            /// <param name="TheInterfaceGUID">The GUID of the interface.</param>
            /// <param name="TheExtra">Extra data within the notification (if any).</param>
            public Item(WLAN_NOTIFICATION_SOURCE_FLAGS TheSource, Object TheCode, Guid TheInterfaceGUID, Object TheExtra)
            {
                Source = TheSource;
                Code = TheCode;
                InterfaceGUID = TheInterfaceGUID;
                Extra = TheExtra;
            }
        }

        /// <summary>Signal when done/enabled.</summary>
        private Boolean QueueEnabled = false;
        /// <summary>The queue of notifications.</summary>
        private Queue<Item> Queue = new Queue<Item>();
        /// <summary>Queue lock object version synchronization.</summary>
        private Object QueueLock = new Object();

        /// <summary>Creates a new instance of the <see cref="WLANNotifier"/> class.</summary>
        public WLANNotifier()
        {
            // The delegate is held in a property so it stays referenced while native code may call
            // it; a collected delegate would make the callback fail.
            CallBack = new WLAN_NOTIFICATION_CALLBACK(Handle);
        }

        /// <summary>Handle notification data sent from the ACM.</summary>
        /// <param name="Data">Notification data.</param>
        /// <returns>ACM notification data (if needed).</returns>
        private Object HandleACM(WLAN_NOTIFICATION_DATA Data)
        {
            Object Result = null;

            // Only ACM codes that carry connection data are decoded; every other code leaves Extra
            // null.
            switch ((WLAN_NOTIFICATION_ACM)Data.NotificationCode)
            {
                case WLAN_NOTIFICATION_ACM.wlan_notification_acm_connection_start:
                case WLAN_NOTIFICATION_ACM.wlan_notification_acm_connection_complete:
                case WLAN_NOTIFICATION_ACM.wlan_notification_acm_connection_attempt_fail:
                case WLAN_NOTIFICATION_ACM.wlan_notification_acm_disconnecting:
                case WLAN_NOTIFICATION_ACM.wlan_notification_acm_disconnected:
                    // Connection data is copied out here because the native pointer is only
                    // readable during the callback.
                    Result = WLAN_CONNECTION_NOTIFICATION_DATA.FromHandle(Data.pData);
                    break;
                // Everything else doesn't contain extra data...
            }

            return Result;
        }

        /// <summary>This is the call back function for the WLAN API.</summary>
        /// <param name="notificationData">The notification data.</param>
        /// <param name="context">Ignored.</param>
        private void Handle(ref WLAN_NOTIFICATION_DATA notificationData, IntPtr context)
        {
            // The callback runs on a native thread, so the queue is only touched under QueueLock.
            lock (QueueLock)
            {
                // Notifications that arrive outside Execute are dropped, so a wait only sees
                // events raised by its own work.
                if (QueueEnabled)
                {
                    WLAN_NOTIFICATION_SOURCE_FLAGS Source = notificationData.NotificationSource;
                    Object Code = notificationData.Code;
                    Guid InterfaceGUID = notificationData.InterfaceGuid;
                    Object Extra = null;

                    switch (Source)
                    {
                        // Since ONEX is ignored..
                        case WLAN_NOTIFICATION_SOURCE_FLAGS.WLAN_NOTIFICATION_SOURCE_ACM:
                            // Only ACM notifications get extra data; items from other sources are
                            // queued with Extra null.
                            Extra = HandleACM(notificationData);
                            break;
                    }

                    Queue.Enqueue(new Item(Source, Code, InterfaceGUID, Extra));
                }
            }
            return;
        }

        /// <summary>Waits for multiple notifications (if any) to occur and handles success or failure.</summary>
        /// <param name="Codes">The success codes to wait for.</param>
        /// <param name="ErrorCodes">The failure codes to wait for.</param>
        /// <param name="Timeout">The amount of time to wait before assuming failure.</param>
        private void WaitForCodes(WLAN_NOTIFICATION_ACM[] Codes, WLAN_NOTIFICATION_ACM[] ErrorCodes, TimeSpan? Timeout = null)
        {
            Stopwatch Process = new Stopwatch();
            HashSet<WLAN_NOTIFICATION_ACM> ErrorSet = new HashSet<WLAN_NOTIFICATION_ACM>(ErrorCodes);
            Item TheItem;

            Int32 CurrentIndex = 0;

            Process.Start();

            // Codes must arrive in the given order; unrelated or out-of-order codes are skipped.
            // With a null timeout the loop spins until every code arrives or an error is thrown.
            // When the timeout expires it returns silently, without reporting failure.
            while (CurrentIndex < Codes.Length && (Timeout == null || Process.Elapsed < Timeout.Value))
            {
                TheItem = null;

                lock (QueueLock)
                {
                    // Waiting outside Execute throws, because nothing would ever be queued.
                    if (!QueueEnabled) throw new InvalidOperationException("Queue is not enabled.");

                    if (Queue.Count > 0) TheItem = Queue.Dequeue();
                }

                if (TheItem != null)
                {
                    WLAN_NOTIFICATION_SOURCE_FLAGS Source = TheItem.Source;

                    switch (Source)
                    {
                        // Since ONEX is ignored..
                        case WLAN_NOTIFICATION_SOURCE_FLAGS.WLAN_NOTIFICATION_SOURCE_ACM:
                            WLAN_NOTIFICATION_ACM Code = (WLAN_NOTIFICATION_ACM)TheItem.Code;

                            // For example, with Codes {start, complete}, a complete that arrives
                            // before start is discarded and not counted.
                            if (Code == Codes[CurrentIndex] || ErrorSet.Contains(Code))
                            {
                                // Any error code ends the wait at once, even if earlier success
                                // codes were already matched.
                                if (ErrorSet.Contains(Code)) throw new Exception(string.Format("{0}", Code));

                                if (Code == Codes[CurrentIndex]) CurrentIndex++;
                            }
                            break;
                    }
                }
            }

            Process.Stop();
        }

        /// <summary>Waits for multiple notifications (if any) to occur and handles success or failure. Profile is also matched for successes.</summary>
        /// <param name="Codes">The success codes to wait for.</param>
        /// <param name="ErrorCodes">The failure codes to wait for.</param>
        /// <param name="Profile">The WLAN profile name the connection should be for.</param>
        /// <param name="Timeout">The amount of time to wait before assuming failure.</param>
        private void WaitForCodes(WLAN_NOTIFICATION_ACM[] Codes, WLAN_NOTIFICATION_ACM[] ErrorCodes, WLANProfile Profile, TimeSpan? Timeout = null)
        {
            Stopwatch Process = new Stopwatch();
            HashSet<WLAN_NOTIFICATION_ACM> ErrorSet = new HashSet<WLAN_NOTIFICATION_ACM>(ErrorCodes);
            Item TheItem;

            Int32 CurrentIndex = 0;

            Process.Start();

            // Same ordered matching as the overload above, but only events for the given profile
            // name count.
            while (CurrentIndex < Codes.Length && (Timeout == null || Process.Elapsed < Timeout.Value))
            {
                TheItem = null;

                lock (QueueLock)
                {
                    if (!QueueEnabled) throw new InvalidOperationException("Queue is not enabled.");

                    if (Queue.Count > 0) TheItem = Queue.Dequeue();
                }

                if (TheItem != null)
                {
                    WLAN_NOTIFICATION_SOURCE_FLAGS Source = TheItem.Source;

                    switch (Source)
                    {
                        // Since ONEX is ignored..
                        case WLAN_NOTIFICATION_SOURCE_FLAGS.WLAN_NOTIFICATION_SOURCE_ACM:
                            WLAN_NOTIFICATION_ACM Code = (WLAN_NOTIFICATION_ACM)TheItem.Code;

                            if (Code == Codes[CurrentIndex] || ErrorSet.Contains(Code))
                            {
                                // The cast assumes every success and error code passed here is one
                                // of the connection codes decoded in HandleACM; any other code
                                // would leave Extra null and throw.
                                WLAN_CONNECTION_NOTIFICATION_DATA ConnectionData = (WLAN_CONNECTION_NOTIFICATION_DATA)TheItem.Extra;

                                // Events for other profiles, including their errors, are ignored
                                // so that a stale connection cannot end this wait.
                                if (ConnectionData.strProfileName == Profile.Name)
                                {
                                    if (ErrorSet.Contains(Code)) throw new Exception(string.Format("{0}", Code));

                                    if (Code == Codes[CurrentIndex]) CurrentIndex++;
                                }
                            }
                            break;
                    }
                }
            }

            Process.Stop();
        }

        /// <summary>Starts monitoring for notifications, runs the passed work, then stops monitoring.</summary>
        /// <param name="Work">The action that can generate notifications.</param>
        public void Execute(Action Work)
        {
            lock (QueueLock)
            {
                // Events left over from an earlier run are cleared so they cannot satisfy this
                // wait.
                Queue.Clear();

                QueueEnabled = true;                
            }

            try
            {
                // The wait calls must run inside Work, because the queue is enabled only for its
                // duration.
                Work();
            }
            finally
            {
                lock (QueueLock)
                {
                    // The queue is disabled before it is cleared, so a callback arriving late
                    // cannot refill it after the run.
                    QueueEnabled = false;
                    Queue.Clear();
                }
            }

            return;
        }

        /// <summary>Waits for scanning to complete.</summary>
        public void WaitForScan()
        {
            WLAN_NOTIFICATION_ACM[] Codes = new WLAN_NOTIFICATION_ACM[] { WLAN_NOTIFICATION_ACM.wlan_notification_acm_scan_complete };
            WLAN_NOTIFICATION_ACM[] ErrorCodes = new WLAN_NOTIFICATION_ACM[] { WLAN_NOTIFICATION_ACM.wlan_notification_acm_scan_fail };

            // With no timeout, this waits until the scan completes or fails.
            WaitForCodes(Codes, ErrorCodes);
        }

        /// <summary>Waits for the connection to be established.</summary>
        public void WaitForConnect(WLANProfile Profile)
        {
            WLAN_NOTIFICATION_ACM[] Codes = new WLAN_NOTIFICATION_ACM[] { WLAN_NOTIFICATION_ACM.wlan_notification_acm_connection_start, WLAN_NOTIFICATION_ACM.wlan_notification_acm_connection_complete };
            WLAN_NOTIFICATION_ACM[] ErrorCodes = new WLAN_NOTIFICATION_ACM[] { WLAN_NOTIFICATION_ACM.wlan_notification_acm_connection_attempt_fail };

            // With no timeout, this waits until the connection completes or fails for this
            // profile.
            WaitForCodes(Codes, ErrorCodes, Profile);
        }

        /// <summary>Waits for the connection to be terminated.</summary>
        public void WaitForDisconnect()
        {
            WLAN_NOTIFICATION_ACM[] Codes = new WLAN_NOTIFICATION_ACM[] { WLAN_NOTIFICATION_ACM.wlan_notification_acm_disconnecting, WLAN_NOTIFICATION_ACM.wlan_notification_acm_disconnected };
            WLAN_NOTIFICATION_ACM[] ErrorCodes = new WLAN_NOTIFICATION_ACM[] {};

            // With no error codes and a 3-second timeout, this returns quietly even if no
            // disconnect events arrive.
            WaitForCodes(Codes, ErrorCodes, new TimeSpan(0, 0, 3));
        }
    }
}
