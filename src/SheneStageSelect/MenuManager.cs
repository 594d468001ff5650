/*
 * Builds the stage-select menu. All headers are hidden first, then shown in order while each area
 * is unlocked. Each shown area gets one copy of every stage-button prefab, placed beside its
 * header, with a clear sign added when that stage is cleared.
 */
using UnityEngine;
using Library;

namespace SheneStageSelect
{
public class MenuManager : MonoBehaviour
{
const int AREA_RELEASE_NUM = 2;

[SerializeField]
GameObject[] headers;

[SerializeField]
BtnStage[] _buttons;

[SerializeField]
Vector2 _offset;

[SerializeField]
Vector2 _margin;

[SerializeField]
GameObject _clearSign;

[SerializeField]
Vector3 _clearSignOffset;

Manager _man;

// ========================================
// *** constructor ***
public MenuManager ()
{
}

// ========================================

public void CreateButton ()
{
  foreach (var header in headers)
  {
    header.SetActive(false);
  }


  int areaNum = headers.Length;

  for (int i = 0; i < areaNum; i++)
  {
    bool isOpen = true;

    // Area 0 is always open, and area i opens only when area i-1 has at least two clears; with 3
    // clears in area 0 and 1 in area 1, areas 0 and 1 show.
    if (i != 0)
    {
      int c = _man.GetClearStageNum(i-1);
      if (c < AREA_RELEASE_NUM)
      {
        isOpen = false;
      }
    }

    if (!isOpen)
    {
      // Breaking here keeps every later area hidden as well.
      break;
    }


    headers[i].SetActive(true);

    for (int j = 0; j < _buttons.Length; j++)
    {
      GameObject head = headers[i];
      BtnStage button = _buttons[j];

      BtnStage stage = Instantiate <BtnStage> (button);

      stage.SetAreaNo(i);

      // For example, with header x 0, offset x 1 and margin x 1.5, stage j = 2 lands at x 4.
      float _x = head.transform.position.x + _offset.x + _margin.x * j;
      float _y = head.transform.position.y + _offset.y + _margin.y * j;

      stage.transform.Set2D(_x,_y);
      stage.ResetDefPos();

      AddClearSign
      (
        stage.gameObject, i, j
      );
    }

  }

}


void AddClearSign (GameObject icon, int areaNo, int stageNo)
{
  if (!_man.IsClear(areaNo, stageNo))
  {
    return;
  }

  GameObject sign = Instantiate <GameObject> (_clearSign);

  Vector3 pos = icon.transform.position;
  pos += _clearSignOffset;

  sign.transform.position = pos;
  // Parenting makes the sign follow the icon.
  sign.transform.parent   = icon.transform;

}


// ========================================

protected void Start ()
{
  _man = Manager.GetManager();
}

protected void Update ()
{

}

}
}
