using UnityEngine;

    //Package that abstracts away all functionality and data from the Items, about what they are, how long are they, how much do they mass, etc.
    public enum MaterialTypes{
        /// <summary>
        /// The numeric values are explicit, so reordering members keeps existing values.
        /// </summary>
        Wood =0,
        Metal =1,
        Rubber= 2
    }
    public enum Shapes{
        Cube = 0,
        Cylinder = 1,
        Triangle = 2
    }
    /// <summary>
    /// Plain data holder with no checks; any name, mass or combination of values is accepted.
    /// </summary>
    public class Item{
        #region Private variables
        int _name; private float _mass; MaterialTypes _material; Shapes _shape;
        #endregion
        #region Getter/Setter Methods
        public int Name{
            get {return _name;}
            set {_name = value;}
        }
        public float Mass{
                get {return _mass;}
                set {_mass = value;}
        }
        public MaterialTypes MadeOf{
            get {return _material;}
            set {_material = value;}
        }
        public Shapes Shape{
            get {return _shape;}
            set {_shape = value;}
        }
        #endregion
    }
//This class was made to initialize / instantiate item class.
    public class ItemGenerator{
        /// <summary>
        /// Every generated item is identical: name 0, a wooden cube of mass 5.
        /// </summary>
        public static Item CreateItem (){
            Item newItem = new Item();
            newItem.Name = 0;
            newItem.MadeOf = MaterialTypes.Wood;
            newItem.Shape = Shapes.Cube;
            newItem.Mass = 5f;
            return newItem;
        }
    }
