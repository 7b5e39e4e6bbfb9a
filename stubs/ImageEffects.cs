// Stand-in for Unity's standard-assets blur image effect: draws nothing, only has enabled.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
	}
}
