using UnityEngine;
using Library;

namespace SheneStageSelect
{
public class SeqMain : SequenceBase
{
// ========================================
// Waits after SeqInit; the buttons drive the scene.

}
}
