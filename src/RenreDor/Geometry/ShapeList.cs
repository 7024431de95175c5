
/*
 * An authoring asset that holds a list of shapes, each wrapped in an AuthoredShape so the
 * inspector can edit it. GetShapes unwraps them into a new list, sized up front and kept in the
 * stored order.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;

using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace RenreDor.Geometry
{
    [HideReferenceObjectPicker]
    public class AuthoredShape
    {
        [HideInInspector]
        public Shape shape;
    }

    [CreateAssetMenu(fileName = "ShapeList", menuName = "Sigils/ShapeList", order = 9)]
    public class ShapeList : SerializedScriptableObject
    {
        [SerializeField]
        private List<AuthoredShape> shapes;

        public List<Shape> GetShapes()
        {
            List<Shape> outputList = new List<Shape>(shapes.Count);
            shapes.ForEach(authoredShape =>
            {
                outputList.Add(authoredShape.shape);
            });
            return outputList;
        }
    }
    
}
