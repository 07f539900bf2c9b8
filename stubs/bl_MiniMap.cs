// Stand-in for the minimap asset (not rebuilt): it keeps the object that it follows.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}
