/*
 * Base for touch-driven GUI buttons. Update reads all touches each frame and tracks one finger per
 * button. A touch starting inside the button's screen rectangle presses it. The same finger ending
 * inside it while pressed fires OnClick. OnDown and OnUp enlarge the button with a sound and
 * restore it, guarded by isDown so they stay paired.
 */
using System;
using UnityEngine;

public abstract class GuiButton : Zalvatix
{
    #region Public Static Variables

    #endregion

    #region Protected Static Variables

    #endregion

    #region Public Variables

    #endregion

    #region Protected Variables
   protected static AudioClip _downSound = null;
    /// <summary>
    /// Loaded on first use and shared by every button, as is upSound.
    /// </summary>
    protected static AudioClip downSound 
    { 
        get
        {
            if(_downSound == null)
                _downSound = Resources.Load("audio/button_down") as AudioClip;
            
            return _downSound;
        }
    }
    
   protected static AudioClip _upSound;
    protected static AudioClip upSound
    {
        get
        {
            if(_upSound == null)
                _upSound = Resources.Load("audio/button_up") as AudioClip;
            
            return _upSound;
        }
    }
    #endregion
    
    #region Private Variables
    /// <summary>
    /// -1 means no finger currently owns this button.
    /// </summary>
    private int currentFingerId;
    protected bool isDown;
    protected Vector3 previousLocalScale;
    #endregion

    #region Unity Methods

    #endregion

    #region Public Static Methods

    #endregion

    #region Protected Static Methods

    #endregion
    public int getCurrentFingerId()
    {
        return this.currentFingerId;
    }
    
    #region Private Methods
    private void Start()
    {
        this.currentFingerId = -1;
    }
    #endregion

    /// <summary>
    /// Builds a screen rectangle centred on the button. With half-sizes 0.1 by 0.05 and 320 pixels
    /// per unit, it is 64 by 32 pixels.
    /// </summary>
    public virtual Rect getTouchZone()
    {
        Mesh mesh = gameObject.GetComponent<MeshFilter>().mesh;
        Bounds bounds = mesh.bounds;
        Camera camera = Cameras.GetGUICamera();
        Vector3 buttonPosition = camera.WorldToScreenPoint(zalvatixTransform.position);
        float pixelPerUnit = Cameras.GuiCameraPixelPerUnit();
        Rect zone = new Rect(buttonPosition.x - pixelPerUnit * bounds.extents.x, buttonPosition.y - pixelPerUnit * bounds.extents.y, pixelPerUnit * bounds.extents.x * 2, pixelPerUnit * bounds.extents.y * 2);

        return zone;
    }

    public virtual void Update()
    {
        // OnUp is guarded by isDown, so this releases a pressed button and does nothing otherwise.
        if (GlobalOptions.gameState == GameStates.none)
        {
            OnUp();
        }
        
        int count = Input.touchCount;
        // With no touches, any press is released and finger ownership cleared.
        if (count == 0)
        {
            this.OnUp();
            this.currentFingerId = -1;
            return;
        }
        
        Rect guiArea = this.getTouchZone();
        for (int i = 0; i < count; i++)
        {
            Touch touch = Input.GetTouch(i);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    GuiButton[] buttons = FindObjectsOfType(typeof(GuiButton)) as GuiButton[];
                    // A button already owned by a finger ignores new touches. Subclass OnDown may
                    // skip the base call, in which case the finger is still claimed but isDown
                    // stays false.
                    if (this.currentFingerId == -1 && guiArea.Contains(touch.position))
                    {
                        // mass check ^^
                        foreach (GuiButton button in buttons)
                        {
                            if (button.getCurrentFingerId() == touch.fingerId)
                            {
                                // gui daneho prstu je jiz jedno z aktivnich 
                                continue;
                            }
                        }
                        this.OnDown();
                        this.currentFingerId = touch.fingerId;
                    }
                    break;
                case TouchPhase.Ended:
                    if (this.currentFingerId == touch.fingerId)
                    {
                        // The release must land inside the zone on a pressed button. Sliding off
                        // before lifting releases without a click, and Canceled touches never
                        // click.
                        if (guiArea.Contains(touch.position) && this.isDown)
                            this.OnClick();
                        this.OnUp();
                        this.currentFingerId = -1;
                    }
                    break;
                case TouchPhase.Canceled:
                    if (this.currentFingerId == touch.fingerId)
                    {
                        this.OnUp();
                        this.currentFingerId = -1;
                    }
                    break;
                case TouchPhase.Stationary:
                    break;
                case TouchPhase.Moved:
                    break;
                default:
                    break;

            }
        }
    }

    public abstract void OnClick();
    public virtual void OnDown()
    {
        // Scales by 1.15 on each axis, so 1 becomes 1.15, and moves 0.01 toward negative z. OnUp
        // restores the saved scale and adds the 0.01 back.
        if (!this.isDown)
        {
            // Zvuk
            AudioFactory.PlaySound(this, downSound, false);
            
            // Zvetseni
            this.previousLocalScale = this.zalvatixTransform.localScale;
            zalvatixTransform.localScale = new Vector3(zalvatixTransform.localScale.x*1.15f, zalvatixTransform.localScale.y*1.15f, zalvatixTransform.localScale.z*1.15f);
            zalvatixTransform.localPosition = new Vector3(zalvatixTransform.localPosition.x, zalvatixTransform.localPosition.y, zalvatixTransform.localPosition.z-0.01f);

            this.isDown = true;
        }
    }

    public virtual void OnUp()
    {
        if (this.isDown)
        {
            AudioFactory.PlaySound(this, upSound, false);
            
            // Zmenseni
            zalvatixTransform.localScale = this.previousLocalScale;
            zalvatixTransform.localPosition = new Vector3(zalvatixTransform.localPosition.x, zalvatixTransform.localPosition.y, zalvatixTransform.localPosition.z+0.01f);

            this.isDown = false;
        }
    }
}
