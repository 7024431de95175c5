using UnityEngine;

namespace RenreDor.Combat
{
    public partial class CombatManager : MonoBehaviour
    {
    }
}
