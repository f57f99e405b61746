// Stand-in for Unity's UI package (Graphic, Text, Image) and the CanvasRenderer they fade: nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class CanvasRenderer
	{
		internal float alpha = 1;
		internal Color color = Color.white;
		public float GetAlpha() => alpha;
		public Color GetColor() => color;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		CanvasRenderer renderer = new CanvasRenderer();
		float alphaFrom, alphaTo, alphaTime, alphaLength;
		Color colorFrom, colorTo;
		float colorTime, colorLength;
		bool alphaUnscaled, colorUnscaled, fadingAlpha, fadingColor;

		public CanvasRenderer canvasRenderer => renderer;
		public RectTransform rectTransform => (RectTransform)transform;

		/// <summary>Moves the canvas renderer's alpha to the target over the given seconds; Graphic.color is not touched.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadingAlpha = duration > 0;
			if (!fadingAlpha) { renderer.alpha = alpha; return; }
			(alphaFrom, alphaTo, alphaTime, alphaLength, alphaUnscaled) = (renderer.alpha, alpha, 0, duration, ignoreTimeScale);
		}

		public void CrossFadeColor(Color target, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			if (!useAlpha) target.a = renderer.color.a;
			fadingColor = duration > 0;
			if (!fadingColor) { renderer.color = target; return; }
			(colorFrom, colorTo, colorTime, colorLength, colorUnscaled) = (renderer.color, target, 0, duration, ignoreTimeScale);
		}

		internal void Fade()
		{
			if (fadingAlpha)
			{
				// With ignoreTimeScale each call adds a fixed 1/60 second, where Unity advances by
				// unscaled real time.
				alphaTime += alphaUnscaled ? 1 / 60f : Time.deltaTime;
				float t = Mathf.Clamp01(alphaTime / alphaLength);
				renderer.alpha = alphaFrom + (alphaTo - alphaFrom) * t;
				fadingAlpha = t < 1;
			}
			if (fadingColor)
			{
				colorTime += colorUnscaled ? 1 / 60f : Time.deltaTime;
				float t = Mathf.Clamp01(colorTime / colorLength);
				renderer.color = Color.Lerp(colorFrom, colorTo, t);
				fadingColor = t < 1;
			}
		}

		internal override void Copied(Dictionary<Object, Object> map) =>
			renderer = new CanvasRenderer { alpha = renderer.alpha, color = renderer.color };
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
	}
}
