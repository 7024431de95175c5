/*
 * Holds an encounter's type together with the floor and act where it occurs.
 */
using RenreDor.Shared;
using System;

namespace RenreDor.Map
{

    [System.Serializable]
    public struct EncounterInfo
    {
        [ES3Serializable]
        public EncounterType type;
        /// <summary>
        /// Standard serialization skips context because of NonSerialized, while ES3Serializable
        /// still marks it for Easy Save.
        /// </summary>
        [NonSerialized]
        [ES3Serializable]
        public EncounterContext context;
    }

    [System.Serializable]
    public struct EncounterContext
    {
        [ES3Serializable]
        public int floorNum;
        [ES3Serializable]
        public Act act;
    }
}
