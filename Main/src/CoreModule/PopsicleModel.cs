/*
 * Loads the popsicle table once, when Instance is first touched, by overwriting a fresh model from
 * the JSON TextAsset "PopsicleModel" in Resources. Its entries arrive under the serialized field
 * name data. If Resources has no such asset, the load throws during type initialization.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// Each popsicle's sauce and mold, by popsicle id, as shipped in Resources/PopsicleModel.
    /// </summary>
    public class PopsicleModel
    {
        public static PopsicleModel Instance { get; } = Load();

        [SerializeField] private List<Entry> data = new List<Entry>();

        public List<Entry> Data => data;

        private static PopsicleModel Load()
        {
            PopsicleModel model = new PopsicleModel();
            JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("PopsicleModel").text, model);
            return model;
        }

        [Serializable]
        public class Entry
        {
            public Sauce SauceType;
            public PopsicleType MoldType;
        }
    }
}
