/*
 * Registers a fixed list of Unity engine types with one Lua state by handing that state's handle
 * to a reg method on each matching Lua_ wrapper class. All work happens in the single static Bind
 * call, which runs the registrations one after another and keeps no state of its own.
 */
namespace SLua
{
    using System;

    /// <summary>
    /// The attribute gives this class the value 0; the class has no fields or instance members,
    /// only the static Bind.
    /// </summary>
    [LuaBinder(0)]
    public class BindUnity
    {
        /// <summary>
        /// Bind neither checks nor stores l; it passes the same pointer unchanged to each reg call
        /// in turn. The handle must therefore stay valid for the whole call. If any reg call
        /// throws, the exception leaves Bind and the later registrations in the list do not run.
        /// </summary>
        public static void Bind(IntPtr l)
        {
            // Enums such as TextureWrapMode and classes such as BoxCollider all go through the
            // same one-argument reg call. Exposing another type takes one more line of this form.
            Lua_UnityEngine_TextureWrapMode.reg(l);
            Lua_UnityEngine_TextureFormat.reg(l);
            Lua_UnityEngine_RenderTextureFormat.reg(l);
            Lua_UnityEngine_RenderTextureReadWrite.reg(l);
            // Each wrapper name is Lua_ followed by the type's full name, with its dots replaced
            // by underscores, so UnityEngine.Rendering.ColorWriteMask becomes
            // Lua_UnityEngine_Rendering_ColorWriteMask.
            Lua_UnityEngine_Rendering_ColorWriteMask.reg(l);
            Lua_UnityEngine_MissingComponentException.reg(l);
            Lua_UnityEngine_BoxCollider.reg(l);
            Lua_UnityEngine_PhysicMaterialCombine.reg(l);
            // The list does not follow inheritance order: BoxCollider and
            // MissingComponentException are registered before Object and Component, their Unity
            // base types.
            Lua_UnityEngine_Object.reg(l);
            Lua_UnityEngine_PhysicMaterial.reg(l);
            Lua_UnityEngine_Component.reg(l);
            Lua_UnityEngine_Renderer.reg(l);
            Lua_UnityEngine_ClothRenderer.reg(l);
            Lua_UnityEngine_BoxCollider2D.reg(l);
            Lua_UnityEngine_PhysicsMaterial2D.reg(l);
            Lua_UnityEngine_AudioClip.reg(l);
            Lua_UnityEngine_Behaviour.reg(l);
            Lua_UnityEngine_AudioSource.reg(l);
            Lua_UnityEngine_AnimationClipPair.reg(l);
            Lua_UnityEngine_AnimationEvent.reg(l);
            Lua_UnityEngine_AnimationClip.reg(l);
            Lua_UnityEngine_AnimationCurve.reg(l);
            Lua_UnityEngine_PlayMode.reg(l);
            Lua_UnityEngine_QueueMode.reg(l);
            Lua_UnityEngine_AnimationBlendMode.reg(l);
            Lua_UnityEngine_AnimationPlayMode.reg(l);
            Lua_UnityEngine_AnimationCullingType.reg(l);
            Lua_UnityEngine_Animation.reg(l);
            Lua_UnityEngine_AnimationState.reg(l);
            Lua_UnityEngine_GameObject.reg(l);
            Lua_UnityEngine_AnimationInfo.reg(l);
            Lua_UnityEngine_DrivenTransformProperties.reg(l);
            Lua_UnityEngine_DrivenRectTransformTracker.reg(l);
            Lua_UnityEngine_Transform.reg(l);
            Lua_UnityEngine_RectTransform.reg(l);
            // Nested types follow the same pattern, so RectTransform.Edge and RectTransform.Axis
            // get their own wrappers with an extra underscore segment.
            Lua_UnityEngine_RectTransform_Edge.reg(l);
            Lua_UnityEngine_RectTransform_Axis.reg(l);
            Lua_UnityEngine_RectTransformUtility.reg(l);
            Lua_UnityEngine_CanvasRenderer.reg(l);
            Lua_UnityEngine_WaitForSeconds.reg(l);
            Lua_UnityEngine_WaitForFixedUpdate.reg(l);
            Lua_UnityEngine_WaitForEndOfFrame.reg(l);
            Lua_UnityEngine_ScriptableObject.reg(l);
            Lua_UnityEngine_LightType.reg(l);
            Lua_UnityEngine_LightRenderMode.reg(l);
            Lua_UnityEngine_LightShadows.reg(l);
            Lua_UnityEngine_RenderSettings.reg(l);
            Lua_UnityEngine_CameraClearFlags.reg(l);
            Lua_UnityEngine_DepthTextureMode.reg(l);
            Lua_UnityEngine_SkinnedMeshRenderer.reg(l);
            Lua_UnityEngine_TrailRenderer.reg(l);
            Lua_UnityEngine_ParticleRenderer.reg(l);
            Lua_UnityEngine_LineRenderer.reg(l);
            Lua_UnityEngine_LightmapData.reg(l);
            Lua_UnityEngine_LightmapsMode.reg(l);
            Lua_UnityEngine_ColorSpace.reg(l);
            Lua_UnityEngine_LightProbes.reg(l);
            Lua_UnityEngine_LightmapSettings.reg(l);
            Lua_UnityEngine_ScreenOrientation.reg(l);
            Lua_UnityEngine_Screen.reg(l);
            Lua_UnityEngine_SleepTimeout.reg(l);
            Lua_UnityEngine_MeshRenderer.reg(l);
            Lua_UnityEngine_ImageEffectTransformsToLDR.reg(l);
            Lua_UnityEngine_Texture.reg(l);
            Lua_UnityEngine_Texture2D.reg(l);
            Lua_UnityEngine_Texture3D.reg(l);
            Lua_UnityEngine_SparseTexture.reg(l);
            Lua_UnityEngine_RenderTexture.reg(l);
            Lua_UnityEngine_GradientColorKey.reg(l);
            Lua_UnityEngine_KeyCode.reg(l);
            Lua_UnityEngine_LightProbeGroup.reg(l);
            // Value types such as Vector2, Vector3, Color and Quaternion use the same registration
            // call as the reference types above.
            Lua_UnityEngine_Vector2.reg(l);
            Lua_UnityEngine_Vector3.reg(l);
            Lua_UnityEngine_Color.reg(l);
            Lua_UnityEngine_Color32.reg(l);
            Lua_UnityEngine_Quaternion.reg(l);
            Lua_UnityEngine_Vector4.reg(l);
            Lua_UnityEngine_Mathf.reg(l);
            Lua_UnityEngine_ParticleSystemRenderer.reg(l);
            Lua_UnityEngine_Material.reg(l);
            Lua_UnityEngine_ProceduralMaterial.reg(l);
            Lua_UnityEngine_ProceduralTexture.reg(l);
            Lua_UnityEngine_SpriteRenderer.reg(l);
            Lua_UnityEngine_Application.reg(l);
            Lua_UnityEngine_Camera.reg(l);
            Lua_UnityEngine_MonoBehaviour.reg(l);
            Lua_UnityEngine_TouchPhase.reg(l);
            Lua_UnityEngine_Input.reg(l);
            Lua_UnityEngine_Light.reg(l);
            // Time is the final registration; after it Bind returns nothing and does no cleanup.
            Lua_UnityEngine_Time.reg(l);
        }
    }
}
