using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// The folders the file dialogs offer in their places bar while this object lives: the favourites are written to
    /// the user's places bar policy, which is removed again on Dispose.
    /// </summary>
    public sealed class OpenFileWithFavourites : IDisposable
    {
        private const string PlacesBarKey = @"Software\Microsoft\Windows\CurrentVersion\Policies\ComDlg32\PlacesBar";
        private const int MaxPlaces = 5;
        private readonly List<object> places = new List<object>();

        public void AddFavourite(string folder)
        {
            Add(folder);
        }

        public void AddFavourite(Environment.SpecialFolder folder)
        {
            Add(Environment.GetFolderPath(folder));
        }

        /// <summary>A shell folder by its CSIDL, which Environment.SpecialFolder takes as its value.</summary>
        public void AddFavourite(int csidl)
        {
            Add(Environment.GetFolderPath((Environment.SpecialFolder)csidl));
        }

        private void Add(string folder)
        {
            if (string.IsNullOrEmpty(folder) || places.Count >= MaxPlaces)
                return;
            places.Add(folder);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PlacesBarKey))
                key.SetValue("Place" + (places.Count - 1), folder);
        }

        public void Dispose()
        {
            if (places.Count > 0)
                Registry.CurrentUser.DeleteSubKeyTree(PlacesBarKey, false);
            places.Clear();
        }
    }
}
