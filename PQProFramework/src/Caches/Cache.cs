/*
 * Wraps a named MemoryCache whose memory limit is a fraction of the machine's total virtual
 * memory. Entries are stored under the Key's string and expire after a sliding period without
 * access. Clear replaces the whole store rather than removing entries one by one.
 */
using Microsoft.VisualBasic.Devices;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.Caching;

namespace PQProFramework.Caches
{
    public class Cache
    {
        private TimeSpan PollingInterval;

        private double VirtualMemoryFraction;

        private TimeSpan SlidingExpiration;

        private MemoryCache Storage;

        /// <summary>
        /// A missing or expired key yields null. Each set replaces any entry under the same string
        /// and restarts its sliding expiration.
        /// </summary>
        public Value this[Key TheKey]
        {
            get
            {
                return (Value)Storage[TheKey.Entity];
            }
            set
            {
                CacheItem Item = new CacheItem(TheKey.Entity, value);
                CacheItemPolicy Policy = new CacheItemPolicy()
                {
                    SlidingExpiration = SlidingExpiration
                };
                Storage.Set(Item, Policy);
            }
        }

        public Cache(TimeSpan ThePollingInterval, double TheVirtualMemoryFraction, TimeSpan TheSlidingExpiration)
        {
            PollingInterval = ThePollingInterval;
            VirtualMemoryFraction = TheVirtualMemoryFraction;
            SlidingExpiration = TheSlidingExpiration;
            CreateStorage();
        }

        private void CreateStorage()
        {
            ComputerInfo ComputerInformation = new ComputerInfo();
            decimal AvailableVirtualMemoryMegabytes = BytesToMegabytes(ComputerInformation.TotalVirtualMemory);
            // Limit in whole megabytes, capped at int.MaxValue. Example: 8589934592 bytes is 8192
            // MB, and a fraction of 0.25 gives 2048.
            long AvailableCacheMemoryMegabytes = Math.Min((long)Math.Floor(((decimal)VirtualMemoryFraction * AvailableVirtualMemoryMegabytes)), (long)(double)int.MaxValue);
            NameValueCollection Configuration = new NameValueCollection();
            // Only hours, minutes, seconds and milliseconds are written: 2 minutes becomes
            // 00:02:00.000, and any whole days in the span are left out.
            Configuration.Add("pollingInterval", PollingInterval.ToString("hh\\:mm\\:ss\\.fff"));

            Configuration.Add("cacheMemoryLimitMegabytes", AvailableCacheMemoryMegabytes.ToString());
            // The old store is disposed before the new one is assigned, so Clear drops every
            // entry.
            if (Storage != null)
            {
                Storage.Dispose();
            }
            Storage = new MemoryCache("Cache", Configuration);
        }

        public void Clear()
        {
            CreateStorage();
        }

        private static decimal BytesToMegabytes(decimal TheBytes)
        {
            return TheBytes / new decimal(1024) / new decimal(1024);
        }

        public class Key
        {
            public string Entity { get; private set; }

            public Key(string TheEntity)
            {
                Entity = TheEntity;
            }

            /// <summary>
            /// Keys compare by their string; any object that is not a Key is never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                Key Key = obj as Key;
                bool Equal = false;
                if (Key != null)
                {
                    Equal = Entity.Equals(Key.Entity);
                }
                return Equal;
            }

            public override int GetHashCode()
            {
                return Entity.GetHashCode();
            }
        }

        public class Value
        {
            public object Entity { get; private set; }

            public Value(object TheEntity)
            {
                Entity = TheEntity;
            }
        }
    }
}
