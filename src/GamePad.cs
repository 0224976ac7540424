/*
 * Turns on-screen button presses into events that listeners subscribe to. Each Press method raises
 * its event if anyone is listening. Left and right also track whether they are held, so releasing
 * one direction raises OnStop only when the other is not still held.
 */
using UnityEngine;

public class GamePad : MonoBehaviour 
{
    public UltimateUI ultimateUI;
    public SkillUI normalSkillUI;

    public event System.Action OnPressLeft;
    public event System.Action OnPressUpLeft;
    public event System.Action OnPressRight;
    public event System.Action OnPressUpRignt;
    public event System.Action OnPressJump;
    public event System.Action OnPressSkillA;
    public event System.Action OnPressSkillB;
    public event System.Action OnPressSkillC;
    public event System.Action OnPressDownJump;
    public event System.Action OnPressUpJump;
    public event System.Action OnStop;


    [SerializeField]
    private bool editorMode = true;
    private bool isLeftPressed;
    private bool isRightPressed;

    void Update()
    {
    }

    public void PressLeft()
    {
        isLeftPressed = true;
        // An event with no subscribers is null, hence these checks before each raise.
        if (OnPressLeft != null)
            OnPressLeft();
    }

    public void PressRight()
    {
        Debug.Log("Press Right");
        isRightPressed = true;
        if (OnPressRight != null)
            OnPressRight();
    }

    public void PressDownJump()
    {
        // This raises OnPressJump.
        if (OnPressJump != null)
            OnPressJump();
    }

    public void PressUpJump()
    {
        if (OnPressUpJump != null)
            OnPressUpJump();
    }

    public void PressSkillA()
    {
        if (OnPressSkillA != null)
            OnPressSkillA();
    }

    public void PressSkillB()
    {
        if (OnPressSkillB != null)
            OnPressSkillB();
    }

    public void PressSkillC()
    {
        if (OnPressSkillC != null)
            OnPressSkillC();
    }

    public void ReleaseLeft()
    {
        isLeftPressed = false;
        // For example, hold left, press right, then release left: right is still held, so no stop
        // is sent until it is released too.
        if (!isRightPressed && OnStop != null)
            OnStop();
    }

    public void ReleaseRight()
    {
        Debug.Log("Release Right");
        isRightPressed = false;
        if (!isLeftPressed && OnStop != null)
            OnStop();
    }
}
