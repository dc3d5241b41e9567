// Stand-in for the beam-effect plug-in's BeamParam component; not the plug-in's code: only the
// type, which the project uses as a field type.
using UnityEngine;

public class BeamParam : MonoBehaviour
{
}
