// Throw-away skeleton: declarations only, replaced by the real classes.
using System.Collections.Generic;
using UnityEngine;
public class UIWidget : MonoBehaviour
{
	public Color color { get; set; }
}
public class UILabel : UIWidget
{
	public string text { get; set; }
}
public class UISprite : UIWidget
{
	public string spriteName { get; set; }
	public void MakePixelPerfect() { }
}
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public UIEventListener.VoidDelegate onClick;
	public static UIEventListener Get(GameObject go) { return default; }
}
public class tk2dSprite : MonoBehaviour
{
	public Vector3 scale { get; set; }
	public Color color { get; set; }
	public void SetSprite(string spriteName) { }
}
public class tk2dSpriteAnimator : MonoBehaviour
{
	public void Play(string clipName) { }
	public void Stop() { }
}
namespace Facebook.Unity
{
public delegate void InitDelegate();
}
namespace Facebook.Unity
{
public static class FB
{
	public static bool IsLoggedIn { get; set; }
	public static void Init(InitDelegate onInitComplete) { }
}
}
namespace Facebook.Unity
{
public class AccessToken
{
	public static AccessToken CurrentAccessToken { get; set; }
	public string UserId { get; set; }
}
}
namespace CodeStage.AntiCheat.ObscuredTypes
{
public struct ObscuredInt
{
	public static implicit operator ObscuredInt(int value) { return default; }
}
}
public class KJEmitter : MonoBehaviour
{
	public void CopyFromModel(KJEmitter model) { }
	public void SetObjectLink(GameObject target) { }
	public void Deploy() { }
	public void Terminate() { }
	public void Explode(Vector3 direction, Vector3 position) { }
	public void SetColor(Color start, Color end) { }
	public void SetDecay(float decay, float variance, float extra = 0) { }
	public void SetChangeSize(bool a, bool b) { }
	public void SetGraphic(KJParticleGraphic.Type graphic) { }
	public void SetExplosion(int count, float duration = 0, float a = 0, float b = 0) { }
	public void SetPower(float power, float variance, float extra) { }
	public void SetDecceleration(float factor) { }
	public void SetRadius(float radius) { }
	public void SetScale(float scale) { }
	public void SetEmissionRate(float rate) { }
	public void SetIsContained(bool contained) { }
	public void SetDirection(float direction, float spread, float extra) { }
	public void SetConnectedMode(int segments) { }
	public void SetSpawnInDirection(bool value) { }
	public void SetEffectDelay(float delay) { }
	public void SetOrbit(float speed, float radius) { }
	public void SetSpawnBox(float width, float height) { }
	public void SetOffset(Vector3 offset) { }
	public void SetRandomRotation() { }
	public void SetMotionConverge(float strength) { }
}
public class KJCanary
{
	public static KJCanary Singleton { get; set; }
	public static void PlaySoundEffect(string clipName, bool flag = false) { }
	public static void PlaySoundEffect(string clipName, Vector3 position, bool flag) { }
	public void SwitchToAmbience() { }
	public void SwitchToRendered() { }
	public void SwitchToCombat() { }
}
public class AchievementManager
{
	public static void PostAchievement(string achievementId) { }
}
public class FlurryController
{
	public static void WaveType(string waveType) { }
}
