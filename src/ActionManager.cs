using System.Collections;
using UnityEngine;

/// <summary>
/// Idle animation that draws the eye to a tool or button. Enabling the component starts a looping
/// iTween on its own object, picked by actionType; the tween keeps running after the component is
/// disabled, so callers pause it or disable the iTween themselves.
/// </summary>
public class ActionManager : MonoBehaviour
{
	public iTweenActionType actionType;

	void OnEnable()
	{
		Hashtable args = new Hashtable();
		args.Add("time", 0.5f);
		args.Add("easetype", iTween.EaseType.easeInOutSine);
		args.Add("looptype", iTween.LoopType.pingPong);
		Vector3 scale = transform.localScale;
		Vector3 position = transform.position;

		switch (actionType)
		{
			case iTweenActionType.SCALE:
				args.Add("scale", scale * 1.1f);
				iTween.ScaleTo(gameObject, args);
				break;
			case iTweenActionType.ROTATE:
				args.Add("z", 10f);
				iTween.RotateTo(gameObject, args);
				break;
			case iTweenActionType.BLINKEYE:
				// The lids close fast and open again: the eyes squash to a tenth of their height.
				args["time"] = 0.15f;
				args.Add("scale", new Vector3(scale.x, scale.y * 0.1f, scale.z));
				iTween.ScaleTo(gameObject, args);
				break;
			case iTweenActionType.ROTATE360:
				args["time"] = 2f;
				args["easetype"] = iTween.EaseType.linear;
				args["looptype"] = iTween.LoopType.loop;
				args.Add("z", transform.eulerAngles.z + 360f);
				iTween.RotateTo(gameObject, args);
				break;
			case iTweenActionType.ROTATE360FLIPY:
				// A turn about the vertical axis, as the flat image shows it: mirrored and back.
				args["time"] = 1f;
				args.Add("scale", new Vector3(-scale.x, scale.y, scale.z));
				iTween.ScaleTo(gameObject, args);
				break;
			case iTweenActionType.SHAKE:
				args["looptype"] = iTween.LoopType.loop;
				args.Add("amount", new Vector3(5f, 5f, 0f));
				iTween.ShakePosition(gameObject, args);
				break;
			case iTweenActionType.PUNCH:
				args["time"] = 0.3f;
				args["easetype"] = iTween.EaseType.easeOutBack;
				args.Add("scale", scale * 1.25f);
				iTween.ScaleTo(gameObject, args);
				break;
			case iTweenActionType.BLINK:
				args["time"] = 0.25f;
				args["easetype"] = iTween.EaseType.linear;
				args.Add("scale", scale * 0.9f);
				iTween.ScaleTo(gameObject, args);
				break;
			case iTweenActionType.POINTERMOVE:
				args.Add("y", position.y - 20f);
				iTween.MoveTo(gameObject, args);
				break;
			case iTweenActionType.ITEMSCALE:
				args["time"] = 0.7f;
				args.Add("scale", scale * 1.05f);
				iTween.ScaleTo(gameObject, args);
				break;
			case iTweenActionType.HANDMOVE:
				args["time"] = 0.8f;
				args.Add("x", position.x + 20f);
				args.Add("y", position.y - 20f);
				iTween.MoveTo(gameObject, args);
				break;
		}
	}
}
