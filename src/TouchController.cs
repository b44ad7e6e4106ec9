/*
 * Gathers input in LateUpdate and passes it to registered TouchProcessors in ascending priority
 * order. Outside Android and iPhone the input is the left mouse button, sent as finger -1; on
 * those two it is each active touch. A processor can call Block to stop the rest of the chain for
 * the current touch, and ProcessTouch's return value is not used. Processors are registered by
 * type through static methods, one instance per type, and the first static call finds or creates
 * the controller. Frames with Time.timeScale at or below zero are skipped, as is the next
 * LateUpdate after IgnoreTouchsUntilNextFrame.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * Controlador de todos os toques na tela
 * deve ser sempre o de prioridade mais baixa
 */
public class TouchController : MonoBehaviour
{
    /// <summary>
    /// Name given to the GameObject made when the scene has no controller.
    /// </summary>
    private const string defaultName = "TouchController";

    //Estado do mouse
    private Vector2 mouseDeltaPosition;
    private Vector2 mousePosition;
    private TouchPhase mousePhase;

    //Se o processo de toques foir bloqueado (para não processar todos os TouchsProcessors)
    private bool processBlocked = false;

    //Se passado, figura como true para ignorar toques presentes
    private bool ignoreTouchsUntilNextFrame = false;

    //Populado durante uso
    private Dictionary<int, Vector2> positions = new Dictionary<int,Vector2>();
    /// <summary>
    /// Kept in priority order for dispatch, while mapProcessors finds the registered instance by
    /// type for lookups and removal.
    /// </summary>
    private PriorityList<TouchProcessor> touchProcessors = new PriorityList<TouchProcessor>();
    private Dictionary<System.Type, TouchProcessor> mapProcessors = new Dictionary<System.Type, TouchProcessor>();
    private int mouseID = -1;

    //Singleton
    private static TouchController _instance = null;
    /// <summary>
    /// Uses a controller already in the scene if there is one, so static calls made before its
    /// Start still reach it.
    /// </summary>
    private static TouchController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(TouchController)) as TouchController;

                if (_instance == null)
                {
                    GameObject gameobj = Instantiate(new GameObject()) as GameObject;
                    gameobj.name = defaultName;

                    _instance = gameobj.AddComponent<TouchController>();
                }
            }

            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        Input.multiTouchEnabled = true;
    }

    /// <summary>
    /// LateUpdate runs after every Update of the frame.
    /// </summary>
    private void LateUpdate()
    {
        //Evita processar os próximos frames caso a atualização pare (para não considerar pulos enormes)
        if (Time.timeScale <= 0)
        {
            // Setting the flag here makes the check below skip this frame, so every paused frame
            // sends nothing.
            ignoreTouchsUntilNextFrame = true;
        }

        //Ignora toques caso passado
        if (ignoreTouchsUntilNextFrame)
        {
            // The flag is one-shot: it skips only the next LateUpdate that sees it.
            ignoreTouchsUntilNextFrame = false;
            return;
        }

        ///Preprocessa informações sobre o toque

        Vector2 currentPosition, currentDeltaPosition;
        TouchPhase currentPhase;
        int currentFingerId;

        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            // The delta is measured from the position stored on the last processed frame.
            mouseDeltaPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - mousePosition;
            mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            currentFingerId = mouseID;

            if (Input.GetMouseButtonDown(0))
            {
                mousePhase = TouchPhase.Began;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                mousePhase = TouchPhase.Ended;
            }
            else if (Input.GetMouseButton(0))
            {
                if (mouseDeltaPosition == Vector2.zero)
                {
                    mousePhase = TouchPhase.Stationary;
                }
                else
                {
                    mousePhase = TouchPhase.Moved;
                }
            }
            else
            {
                // With the button up, processors are still called every frame with phase Canceled
                // and the hover position.
                mousePhase = TouchPhase.Canceled;
            }

            currentPosition = mousePosition;
            currentDeltaPosition = mouseDeltaPosition;
            currentPhase = mousePhase;

            // Reset for each touch, so Block ends only the current touch's chain.
            processBlocked = false;
            for (int i = 0; i < touchProcessors.Count; i++)
            {
                touchProcessors[i].ProcessTouch(currentFingerId, currentPosition, currentDeltaPosition, currentPhase);

                if (processBlocked)
                {
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch t = Input.GetTouch(i);

                currentFingerId = t.fingerId;
                currentPhase = t.phase;
                currentPosition = t.position;

                // A finger seen for the first time gets a zero delta; its entry then holds this
                // frame's position for the next delta.
                if (positions.ContainsKey(currentFingerId))
                {
                    currentDeltaPosition = t.position - positions[currentFingerId];
                }
                else
                {
                    currentDeltaPosition = Vector2.zero;
                    positions.Add(currentFingerId, currentDeltaPosition);
                }

                if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                {
                    positions[currentFingerId] = currentPosition;
                }
                else
                {
                    // Removal on Ended or Canceled lets a reused finger id start again with a zero
                    // delta.
                    positions.Remove(currentFingerId);
                }

                processBlocked = false;
                for (int j = 0; j < touchProcessors.Count; j++)
                {
                    touchProcessors[j].ProcessTouch(currentFingerId, currentPosition, currentDeltaPosition, currentPhase);
                    
                    if (processBlocked)
                    {
                        break;
                    }
                }
            }
        }
    }
    //Adiciona um processador de toque
    public static void AddTouchProcessor(int priority, System.Type type)
    {
        if (HasTouchProcessor(type))
        {
            //Já tem esse processador, retorna sem fazer nada
            return;
        }

        // Checked after the duplicate test; a type that isn't a TouchProcessor subclass is logged
        // and skipped.
        if (!type.IsSubclassOf(typeof(TouchProcessor)))
        {
            Debug.Log("TouchController::Error registering processor: " + type.Name + " is not a Subclass of TouchProcessor");
            return;
        }

        // Activator needs a public parameterless constructor. Registering a type that is already
        // present doesn't change its priority.
        instance.mapProcessors.Add(type, (TouchProcessor)System.Activator.CreateInstance(type));
        instance.touchProcessors.Add(priority, instance.mapProcessors[type]);
    }

    public static void AddTouchProcessor(System.Type type)
    {
        // int.MaxValue / 2 (1073741823) leaves room for priorities on both sides of the default.
        AddTouchProcessor(int.MaxValue / 2, type);
    }

    public static bool HasTouchProcessor(System.Type type)
    {
        return instance.mapProcessors.ContainsKey(type);
    }

    //Remove o processador de toque
    public static void RemoveTouchProcessor(System.Type type)
    {
        if (!HasTouchProcessor(type))
        {
            //Caso não tenha o processador, não faz nada
            return;
        }

        // Removed from the ordered list by instance, then from the map.
        instance.touchProcessors.Remove(instance.mapProcessors[type]);
        instance.mapProcessors.Remove(type);
    }

    //Determina que o sistema bloqueie as rotinas posteriores
    public static void Block()
    {
        // Has effect only while LateUpdate is dispatching, since the flag is cleared before each
        // touch.
        instance.processBlocked = true;
    }

    public static void IgnoreTouchsUntilNextFrame()
    {
        instance.ignoreTouchsUntilNextFrame = true;
    }
}
