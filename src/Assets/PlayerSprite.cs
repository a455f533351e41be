/*
 * Serializable set of sprite arrays, one per body part: head, body, both hands and both shoes.
 */
using UnityEngine;

[System.Serializable]
public class PlayerSprite {

	[Header("Голова")]
	public Sprite[] Head;
	[Header("Туловище")]
	public Sprite[] Body;
	[Header("Левая рука")]
	public Sprite[] LeftHand;
	[Header("Правая рука")]
	public Sprite[] RightHand;
	[Header("Левая нога")]
	public Sprite[] LeftShoes;
	[Header("Правая нога")]
	public Sprite[] RightShoes;

}
