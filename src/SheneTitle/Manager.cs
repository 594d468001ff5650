/*
 * Title scene manager. Awake registers the static instance, starts the sequence at SeqInit and
 * turns the quit popup on; Start turns it on again. Move turns the popup off and writes the
 * muter's sound state to the config file before switching scenes, so the mute choice carries over.
 */
using UnityEngine;
using Common;
using Library;

namespace SheneTitle
{
public class Manager : MyManager
{
static private Manager _man;

[SerializeField]
Muter2D _muter;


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


public override void Move (Enums.Shenes shene)
{
  GameFeat_SetQuitPopup(false);

  SaveConfig();

  base.Move(shene);
}

// ========================================
void SetMuter ()
{
  _muter.SetEnable(globalMan.IsSoundEnable());
}

void SaveConfig ()
{
  // Reads the muter's current state, so toggles made by the mute button are saved here.
  globalMan.SetSoundEnable(_muter.soundEnabled);
  globalMan.SaveConfigFile();
}


// ========================================
// ** MonoBehavior functions **

protected override void Awake ()
{
  base.Awake();

  _seqMan = new SequenceManager ( new SeqInit() );
  _man = this;

  GameFeat_SetQuitPopup(true);
}

protected override void Start ()
{
  base.Start();
  GameFeat_SetQuitPopup(true);
}

protected override void Update ()
{
  base.Update();
}

}
}
