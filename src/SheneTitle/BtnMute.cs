/*
 * Title-screen mute button. Its Muter2D starts from the manager's sound setting, and each click
 * toggles it.
 */
using UnityEngine;
using Common;
using Library;

namespace SheneTitle
{
public class BtnMute : MyButton
{
  Muter2D _muter;

  Manager _man;

  // ========================================
  // *** constructor ***

  public BtnMute ()
  {
  }

  // ========================================
  protected override void Start ()
  {
    _muter = GetComponent<Muter2D>();

    _man = Manager.GetManager();

    // The manager comes from GetManager, so its Awake must already have run.
    _muter.SetEnable(_man.IsSoundEnable());
  }

  protected override void Update ()
  {

  }


  protected override void OnMouseDown ()
  {
    base.OnMouseDown();

    _muter.SwichEnable();
  }

}
}
