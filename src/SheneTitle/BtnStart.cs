/*
 * Title-screen start button. Clicking it asks the title manager to move to the stage-select scene.
 */
using UnityEngine;
using Common;

namespace SheneTitle
{
public class BtnStart : MyButton
{
Manager _man;

// ========================================
// *** constructor ***
public BtnStart ()
{
}

// ========================================
protected override void Start ()
{
  base.Start();

  _man = Manager.GetManager();
}

protected override void OnMouseDown ()
{
  base.OnMouseDown();

  _man.Move(Enums.Shenes.StageSelect);
}

}
}
