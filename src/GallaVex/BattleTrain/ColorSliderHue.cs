/*
 * A MonoBehaviour that declares no fields or methods of its own.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    public class ColorSliderHue : MonoBehaviour
    {
    }
}
