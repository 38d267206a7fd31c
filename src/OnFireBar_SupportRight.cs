/*
 * Empty component for the right support. OnFireBar fetches it but hooks no events on it.
 */
using UnityEngine;

public class OnFireBar_SupportRight : MonoBehaviour {
}
