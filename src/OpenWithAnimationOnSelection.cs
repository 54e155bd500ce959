/*
 * Shows this object when an accessory is selected and plays its open transition. On deselection it
 * plays the transition in reverse and hides the object only once the reverse ends. The selection
 * subscription made in Awake stays active while the object is hidden, because it is removed only
 * in OnDestroy.
 */
using UnityEngine;
using gk;

[AddComponentMenu("PrivozaSmallBuildings/SurfaceMode/OpenWithAnimationOnSelection")]
public class OpenWithAnimationOnSelection : MonoBehaviour
{
    public float openingDuration = 0.5f;

    private gkAnimationTransition m_oOpenCloseAnimationTransition;

    #region MONOBEHAVIOUR METHODS

    void Awake()
    {

        AccessorySelectionManager.Instance.accessorySelection.onSelect += OnSelect;

        // The transition is built before the object deactivates itself, so the object starts
        // hidden but ready to open.
        m_oOpenCloseAnimationTransition = gkAnimationTransition.CreateTransition( gameObject);
        m_oOpenCloseAnimationTransition.InitializeTransition( 0.0f, openingDuration, GetComponent<Animation>());
        Activate( false);
    }

    void OnDestroy()
    {
        AccessorySelectionManager.Instance.accessorySelection.onSelect -= OnSelect;
    }

    #endregion

    private void OnSelect( bool a_bSelect)
    {
        if( a_bSelect)
        {
            Open();
        }
        else
        {
            Close();
        }
    }

    private void OnSurfaceModeEnd()
    {
        Close();
    }

    private void Open()
    {
        // The object is activated before the transition plays, so the animation runs on an active
        // object.
        Activate( true);
        m_oOpenCloseAnimationTransition.PlayTransition();
    }

    private void Close()
    {
        // The object stays visible until OnCloseEnd fires at the end of the reverse play.
        m_oOpenCloseAnimationTransition.PlayTransitionInReverse( OnCloseEnd);
    }

    private void OnCloseEnd()
    {
        Activate( false);
    }

    private void Activate( bool a_bActive)
    {
        gameObject.SetActive( a_bActive);
    }
}
