/*
 * Wraps a named system mutex to tell whether this process is the first to create it. TryOpenMutex
 * creates or opens the mutex, and Dispose releases and closes it.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace gardelio
{
    internal class VelviNexMutex : IDisposable
    {
        private Mutex _mutex;
        private readonly string _mutexId;

        public VelviNexMutex(string id)
        {
            _mutexId = id;
        }

        public bool TryOpenMutex()
        {
            var result =false;
            var securitySettings = new MutexSecurity();
            // Grants everyone modify and synchronize rights, so processes under other accounts can
            // open the same named mutex.
            securitySettings.AddAccessRule(new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null) ,MutexRights.Modify | MutexRights.Synchronize , AccessControlType.Allow));
            try
            {
                var singleInstance = false;
                // Ownership is not taken here. singleInstance is true only when this call created
                // the mutex, so false means it already existed.
                _mutex = new Mutex(false, _mutexId, out singleInstance, securitySettings);
                result= singleInstance;

            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // On either failure no handle is kept, so Dispose has nothing to release.
                _mutex = null;
                result= false;
            }
            catch (UnauthorizedAccessException)
            {
                _mutex = null;
                result= false;
            }

            return result;
        }



        public void Dispose()
        {
            if (_mutex != null)
            {
                _mutex.WaitOne(TimeSpan.Zero, false);
                _mutex.ReleaseMutex();
                _mutex.Dispose();
                _mutex = null;
            }
        }
    }
}
