/*
 * First step of the title sequence. It refreshes and shows an ad, then names SeqMain as the next
 * sequence.
 */
using UnityEngine;
using Library;
using MyManager = SheneTitle.Manager;

namespace SheneTitle
{
public class SeqInit : SequenceBase
{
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
  AdMobManager _ad = global::AdMobManager.instance;

  // The instance can be null, in which case the ad step is skipped and the sequence still
  // advances.
  if (_ad != null)
  {
    _ad.refresh();
    _ad.show();
  }


  this.nextSeq = new SeqMain();

  base.Update();
}


public override void Exit ()
{
  base.Exit();
}

}
}
