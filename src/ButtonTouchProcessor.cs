/*
 * Tracks, for each finger id, which object on the "Button" layer is under the touch and tells it
 * by SendMessage: OnTouchEnter when the finger arrives, OnTap on a press, and OnTouchExit when the
 * finger leaves, lifts or slides off all buttons. The messages need no receiver, and ProcessTouch
 * returns false on every path.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * Processador de toque para botões, overload dos métodos
 */
public class ButtonTouchProcessor : TouchProcessor
{
    /// <summary>
    /// Maps a finger id to the button it is over; an id is present only between an enter and its
    /// exit.
    /// </summary>
    Dictionary<int, GameObject> touches = new Dictionary<int, GameObject>();
    private string layerName = "Button";

    public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
    {
        //Detecta se o toque acertou algum botão do menu
        Ray raio = Camera.main.ScreenPointToRay(position);
        RaycastHit hit;
        int layerMask = 1 << LayerMask.NameToLayer(layerName);

        // A miss ends the finger's tracking whatever the phase, so lifting off outside any button
        // is handled here.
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

        GameObject menuButton = hit.collider.gameObject;

        switch (phase)
        {
            case TouchPhase.Began:
                //Botão pressionado
                TouchEnter(fingerId, menuButton);
                // TouchEnter runs first, so a press sends OnTouchEnter and then OnTap.
                touches[fingerId].SendMessage("OnTap", SendMessageOptions.DontRequireReceiver);
                break;
            case TouchPhase.Stationary:
            case TouchPhase.Moved:
                // Sliding from button A to B sends OnTouchExit to A, then OnTouchEnter to B. A
                // finger that began off any button and slid onto one is untracked and only gets
                // OnTouchEnter below.
                if (touches.ContainsKey(fingerId) && menuButton != touches[fingerId])
                {
                    touches[fingerId].SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                    TouchEnter(fingerId, menuButton);
                }
                if (touches.ContainsKey(fingerId) == false)
                {
                    TouchEnter(fingerId, menuButton);
                }

                break;
            case TouchPhase.Ended:
                if (touches.ContainsKey(fingerId))
                {
                    touches[fingerId].SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
                    touches.Remove(fingerId);
                }

                break;
            // A canceled touch sends nothing and keeps its entry.
            case TouchPhase.Canceled:
                break;
            default:
                break;
        }

        return false;
    }

    private void TouchEnter(int fingerId, GameObject menuButton)
    {
        if (touches.ContainsKey(fingerId))
        {
            touches[fingerId] = menuButton;
        }
        else
        {
            touches.Add(fingerId, menuButton);
        }


        touches[fingerId].SendMessage("OnTouchEnter", SendMessageOptions.DontRequireReceiver);
    }
}
