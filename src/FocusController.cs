/*
 * Adds no behaviour; its Start method has an empty body.
 */
using UnityEngine;

public class FocusController : MonoBehaviour {

    void Start()
    {

    }
}
