/*
 * Holds one line of dialogue with its speaker, whose display name and face sprite are derived from
 * the speaker type.
 */
using UnityEngine;

public class Talk {
	public enum Type {
		King,
		Steward,
	}

	public Talk(Type type, string message) {
		this.type    = type;
		this.Message = message;
	}

	private Type type;

	public string Name {
		get {
			var name = string.Empty;
			switch (this.type) {
			case Type.King   :    name = "おうさま";                 break;
			case Type.Steward:    name = "スチュワート";             break;
			}
			return name;
		}
	}

	public string Message  { get; private set; }

	/// <summary>
	/// Loads by the enum name, so King reads Sprites/Face/FaceKing.
	/// </summary>
	public Sprite Face { get { return Resources.Load<Sprite>("Sprites/Face/Face" + this.type); } }
}
