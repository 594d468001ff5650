using UnityEngine;
using Library;

namespace SheneTitle
{
public class SeqMain : SequenceBase
{
// ========================================
// Waits after SeqInit; the buttons drive the scene.

}
}
