/*
 * Holds a fixed list of quotation strings in a static array on a MonoBehaviour, so any code can
 * read it through the class name without a scene instance. Each entry wraps its text in &quot;
 * HTML entities rather than literal quote marks, so it shows as intended only where those entities
 * get decoded.
 */
using UnityEngine;

[System.Serializable]
public class GameConstants : MonoBehaviour {
	/// <summary>
	/// Being static, the one array is shared by every instance and can be changed by any caller. It
	/// holds 21 entries, two of them repeated, so a uniformly random index returns each repeated
	/// quote twice as often as the others.
	/// </summary>
	[System.NonSerialized]
	public static System.String[] facebookQuotes = new System.String[] {
		"&quot;Invincibility lies in the defence, the possibility of victory in the attack.&quot;",
		"&quot;Doesn't the fight for survival also justify swindle and theft? In self defence, anything goes.&quot;",
		"&quot;Sadness is also a kind of defence.&quot;",
		"&quot;Defence is our best attack.&quot;",
		"&quot;The first lines of defence against criminals are the victims themselves.&quot;",
		"&quot;There is always more spirit in attack than in defence.&quot;",
		"&quot;I make terrible jokes every time I go into a hospital. I think it's a defence mechanism.&quot;",
		"&quot;There can be no defence like elaborate courtesy.&quot;",
		"&quot;In defence, I have cultivated a death wish.&quot;",
		"&quot;A people morally and intellectually equal to self-government must also be equal in self-defence.&quot;",
		"&quot;Humour has always been a self-defence mechanism for me.&quot;",
		"&quot;Lying is the most simple form of self-defence.&quot;",
		"&quot;Self-defence is Nature's eldest law.&quot;",
		"&quot;There is no such thing as a successful defence.&quot;",
		"&quot;A tree never hits an automobile except in self defence.&quot;",
		"&quot;Doesn't the fight for survival also justify swindle and theft? In self defence, anything goes.&quot;",
		"&quot;If a negative viewer looks at you with an ugly fiendish eye, find a way and pluck off his eyes, or better still, protect your good image.&quot;",
		"&quot;Beautiful girls should know how to defend themselves against the advances of gentlemen.&quot;",
		"&quot;Life is a mystery and the body is the vehicle of the mind.&quot;",
		"&quot;Preparing for suicide is not a very intelligent means of defence.&quot;",
		"&quot;There can be no defence like elaborate courtesy.&quot;"
	};
}
