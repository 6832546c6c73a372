/*
 * An int-to-int dictionary that can be stored in and restored from the isolated-storage
 * application settings, under a key built from a file name. Lookup with a default value, overwrite
 * and removal act on the in-memory dictionary. Saving and loading go through appCore's setting
 * helpers.
 */
using JTCore;
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

namespace JTAppBase
{
    public class JTIntIntMap : JTObject
    {
        private Dictionary<int, int> map_ = new Dictionary<int, int>();

        /// <summary>
        /// A missing key returns defaultVal instead of throwing, so the caller decides what absence
        /// means.
        /// </summary>
        public virtual int get(int key, int defaultVal)
        {
            if (map_.ContainsKey(key))
            {
                return map_[key];
            }
            return defaultVal;
        }

        public virtual void put(int key, int val)
        {
            map_[key] = val;
        }

        /// <summary>
        /// Dictionary.Remove on an absent key returns false and changes nothing.
        /// </summary>
        public virtual void remove(int key)
        {
            map_.Remove(key);
        }

        public virtual void clear()
        {
            map_.Clear();
        }

        public virtual void saveToFile(JTAppContext ctx, JTString fileName)
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            ctx.appCore.putSetting(settings, getSettingsKey(fileName), map_);
            // Save writes the settings store out to isolated storage.
            settings.Save();
        }

        public virtual bool loadFromFile(JTAppContext ctx, JTString fileName)
        {
            // The map is cleared first, so when no entry is stored it is left empty and the method
            // returns false.
            map_.Clear();
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            IDictionary<int, int> tmp = ctx.appCore.getSetting<IDictionary<int, int>>(settings, getSettingsKey(fileName), null);
            if (tmp != null)
            {
                foreach (KeyValuePair<int, int> entry in tmp)
                {
                    map_[entry.Key] = entry.Value;
                }
                return true;
            }
            return false;
        }
        private String getSettingsKey(JTString fileName)
        {
            // Example: the file name "unlockinglevels" gives the key "file.unlockinglevels".
            return "file." + fileName.CSString;
        }
    }
}
