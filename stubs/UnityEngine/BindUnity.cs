// Stands in for the Unity engine (not the engine): types named only by the Lua binders
// (src/SLua/BindUnity.cs), declared empty so that their binders compile.
namespace UnityEngine
{
	public enum AnimationPlayMode { Stop = 0, Queue = 1, Mix = 2 }
	public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }
	public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
	public enum DrivenTransformProperties { None = 0 }
	public enum LightRenderMode { Auto = 0, ForcePixel = 1, ForceVertex = 2 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
	public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }
	public enum PhysicMaterialCombine { Average = 0, Minimum = 2, Multiply = 1, Maximum = 3 }
	public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public class AnimationClipPair { public AnimationClip originalClip, overrideClip; }
	public class AnimationInfo { }
	public class AnimationCurve { }
	public class BoxCollider2D : Component { }
	public class CanvasRenderer : Component { }
	public class ClothRenderer : Renderer { }
	public struct DrivenRectTransformTracker { }
	public struct GradientColorKey { public Color color; public float time; }
	public sealed class ImageEffectTransformsToLDR : System.Attribute { }
	public class LightProbeGroup : Component { }
	public class LightProbes : Object { }
	public class LightmapData { }
	public class LightmapSettings : Object { }
	public class PhysicMaterial : Object { }
	public class PhysicsMaterial2D : Object { }
	public class ProceduralMaterial : Material { public ProceduralMaterial() : base((Shader)null) { } }
	public class ProceduralTexture : Texture { }
	public class RectTransform : Transform
	{
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }
	}
	public class RectTransformUtility { }
	public class ScriptableObject : Object { }
	public class SparseTexture : Texture { }
	public class Texture3D : Texture { }
	/// <summary>
	/// Here it has only the width and height of 1 from Texture and no pixels, unlike Unity's
	/// Texture2D, which is made with a size and holds pixels read by GetPixel.
	/// </summary>
	public class Texture2D : Texture { }
}
namespace UnityEngine.Rendering
{
	public enum ColorWriteMask { Alpha = 1, Blue = 2, Green = 4, Red = 8, All = 15 }
}
namespace UnityEngine.UI { }
