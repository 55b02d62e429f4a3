using System;
using UnityEngine;

namespace GallaVex.BattleTrain
{
    [Serializable]
    public class train
    {
        [SerializeField]
        public Transform Wagon;         // Wagon prefab
        [SerializeField]
        public int Copies;              // How many wagons are spawned
        [SerializeField]
        public trainMode AttachTo;      // The rail they run on
    }
}
