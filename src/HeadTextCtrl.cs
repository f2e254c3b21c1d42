/*
 * The text over an actor's head (name, title); the actor adds it once its model is there.
 */
using UnityEngine;

public class HeadTextCtrl : MonoBehaviour
{
}
