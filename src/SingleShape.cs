/*
 * Asset that holds an authored shape and returns its Shape through GetShape.
 */
using RenreDor.Geometry;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "SingleShape", menuName = "Sigils/Single_Shape", order =10)]
public class SingleShape : SerializedScriptableObject
{
	public Shape GetShape()
	{
		return authoredShape.shape;
	}

	[SerializeField]
	private AuthoredShape authoredShape = new AuthoredShape();
}
