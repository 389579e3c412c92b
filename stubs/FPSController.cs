// Stand-in for the first-person controller: src/ only turns these off, so they do nothing.
using UnityEngine;

public class FPSController : MonoBehaviour { }

public class FPSInputController : MonoBehaviour { }
