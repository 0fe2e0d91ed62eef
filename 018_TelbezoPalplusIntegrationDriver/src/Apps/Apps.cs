/*
 * Contracts for launching companion applications by name and following them: the launcher service
 * starts an app and hands back an IPalApp handle, and it can later report, fetch or close the apps
 * it started. Each handle can wait for input idle or finish, and raises Finished.
 */
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Apps
{
    public interface IPalApp
    {
        event EventHandler Finished;

        string MainWindowTitle { get; }

        string Name { get; }

        bool HasFinished { get; }

        void Close();
        void WaitForInputIdle();
        void WaitForInputIdle(int miliseconds);
        void WaitForFinish();
    }

    public interface IPalPlusAppsLauncherService
    {
        RemoteAddress RemoteAddress { get; }

        string AppsLocationFolder { get; }

        void AddLookupSearchPath(string pathToApps);
        bool CheckCompatibility(out string info);
        IPalApp Start(string appName);
        bool IsAppAvailable(string appName);
        IEnumerable<string> GetStartedAppNames();
        bool IsStarted(string appName);
        IPalApp GetAppWithName(string appName);
        void CloseAllStartedApps();
    }
}
