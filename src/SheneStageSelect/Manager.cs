/*
 * Stage-select scene manager. Awake registers the static instance and starts the sequence at
 * SeqInit, and Start picks up the MenuManager on the same GameObject. MoveGame stores the chosen
 * area and stage in the shared local data, then fades out the music and moves to the game scene.
 */
using UnityEngine;
using Common;
using Library;
using Enums = Common.Enums;

namespace SheneStageSelect
{
public class Manager : MyManager
{
private static Manager _man;

// ========================================
// *** constructor ***
public Manager ()
{
}

// ========================================
static public Manager GetManager ()
{
  return _man;
}

// ========================================
// ** properties ***

public MenuManager menuMan { get; private set; }


public void MoveGame (int areaNo, int stageNo)
{
  LocalData localDat = globalMan.localData;

  localDat.SetAreaNo(areaNo);
  localDat.SetStageNo(stageNo);

  FadeStopMusic();
  Move(Enums.Shenes.Game);
}


public int GetClearStageNum (int area)
{
  return globalMan.GetClearStageNum(area);
}


// ========================================

protected override void Awake ()
{
  base.Awake();

  // The instance is set in Awake so other components' Start and the first sequence step can reach
  // it through GetManager.
  _seqMan = new SequenceManager(new SeqInit());
  _man    = this;
}


protected override void Start ()
{
  base.Start();

  menuMan = GetComponent<MenuManager>();
}


protected override void Update ()
{
  base.Update();
}

}
}
