// Stand-in for the NGUI UI kit: the event camera only holds which layers take touches.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public LayerMask eventReceiverMask;
}
