/*
 * Does the same per-finger enter, tap and exit messaging for the "NoteButton" layer, but keys each
 * finger on the NoteButton component of the hit collider instead of its GameObject. SendMessage on
 * a component reaches every script on that component's GameObject, so receivers get the same
 * messages. ProcessTouch returns false on every path.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * Processador de toque para botões, overload dos métodos
 */
public class NoteButtonTouchProcessor : TouchProcessor
{
    /// <summary>
    /// Holds at most one button per finger; several fingers may hold the same button.
    /// </summary>
    Dictionary<int, NoteButton> touches = new Dictionary<int, NoteButton>();
    private string layerName = "NoteButton";

    public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
    {
        //Detecta se o toque acertou algum botão do menu
        Ray raio = Camera.main.ScreenPointToRay(position);
        RaycastHit hit;
        int layerMask = 1 << LayerMask.NameToLayer(layerName);

        if (!Physics.Raycast(raio, out hit, float.MaxValue, layerMask))
        {
            if (touches.ContainsKey(fingerId) && touches[fingerId] != null)
            {
                //O botão pressionado não é mais um botão
                touches[fingerId].SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                touches.Remove(fingerId);
            }

            return false;
        }

        NoteButton noteButton = hit.collider.GetComponent<NoteButton>();

        switch (phase)
        {
            case TouchPhase.Began:
                //Botão pressionado
                TouchEnter(fingerId, noteButton);
                touches[fingerId].SendMessage("OnTap", SendMessageOptions.DontRequireReceiver);
                break;
            case TouchPhase.Stationary:
            case TouchPhase.Moved:
                // Moving within the same button sends nothing; moving to another sends exit to the
                // old one before enter to the new one.
                if (touches.ContainsKey(fingerId) && noteButton != touches[fingerId])
                {
                    touches[fingerId].SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                    TouchEnter(fingerId, noteButton);
                }
                // Covers a finger that began over empty space and slid onto a button.
                if (touches.ContainsKey(fingerId) == false)
                {
                    TouchEnter(fingerId, noteButton);
                }

                break;
            // Lifting while over a button sends OnTouchExit, with no separate release message.
            case TouchPhase.Ended:
                if (touches.ContainsKey(fingerId))
                {
                    touches[fingerId].SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                    touches.Remove(fingerId);
                }

                break;
            case TouchPhase.Canceled:
                break;
            default:
                break;
        }

        return false;
    }

    /// <summary>
    /// Replaces or adds the finger's entry, then sends OnTouchEnter to the new button.
    /// </summary>
    private void TouchEnter(int fingerId, NoteButton noteButton)
    {
        if (touches.ContainsKey(fingerId))
        {
            touches[fingerId] = noteButton;
        }
        else
        {
            touches.Add(fingerId, noteButton);
        }

        touches[fingerId].SendMessage("OnTouchEnter", SendMessageOptions.DontRequireReceiver);
    }
}
