/*
 * Empty window-group controller that only forwards Init and OnClose to the XUiController base.
 */
using UnityEngine;

public class RWGEditorWindowGroup: XUiController
{
    public RWGEditorWindowGroup() : base()
    {

    }
    public override void Init()
    {
        base.Init();

    }
    public override void OnClose()
    {
        base.OnClose();

    }

}
