/*
 * MonoBehaviour that lets an object carry a settable integer Id.
 */
using UnityEngine;

public class ButtonData : MonoBehaviour {
    public ButtonData() {}

    // ID
    public int Id { get; set; }
} // !ButtonData
