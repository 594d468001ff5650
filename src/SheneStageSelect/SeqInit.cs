/*
 * First step of the stage-select sequence. It builds the menu buttons and starts the opening music
 * only if nothing is already playing, then names SeqMain as the next sequence.
 */
using UnityEngine;
using Library;
using Common;
using MyManager = SheneStageSelect.Manager;

namespace SheneStageSelect
{
public class SeqInit : SequenceBase
{
MyManager _man;

// ========================================
// *** constructor ***
public SeqInit ()
{
}

// ========================================

public override void Init ()
{
  base.Init();
}


public override void Update ()
{
  base.Update();

  _man = Manager.GetManager();
  _man.menuMan.CreateButton();

  if (!_man.IsMusicPlaying())
  {
    _man.FadePlayMusic(MyManager.MusicList.opening);
  }


  this.nextSeq = new SeqMain();
}


public override void Exit ()
{
  base.Exit();
}

}
}
