// Stand-in for the Game Data Editor runtime: the base class of the generated record classes in
// src/GameDataEditor. A record is addressed by its key; its defaults come from the data file
// (GDEDataManager.Get) and its saved values from PlayerPrefs under "<key>_<field>".
using System.Collections.Generic;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;

        /// <summary>Takes the defaults from dict (null: none), then the saved values.</summary>
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        /// <summary>Takes the saved values; a field with nothing saved keeps its value.</summary>
        public abstract void LoadFromSavedData(string dataKey);
    }
}
