/*
 * Abstract description of a type of equipment, with a factory that turns each of the three
 * EquipmentTypeEnum values it handles into its concrete class; ToString shows the Name.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
    [Serializable]
    public abstract class EquipmentType
    {
        public abstract String Description { get; }
        public abstract String Name { get; }
        public abstract Length Width { get; }
        public abstract String Material { get; }

        public static EquipmentType Create(EquipmentTypeEnum type)
        {
            switch (type)
            {
                case EquipmentTypeEnum.MetrixH:
                    return new MetrixH();
                case EquipmentTypeEnum.Metrix70:
                    return new Metrix70();
                case EquipmentTypeEnum.Metrix100:
                    return new Metrix100();
                // Any other enum value, including an integer cast to the enum, throws an
                // ArgumentException with no message.
                default: 
                    throw new ArgumentException();
            }
        }

        public override String ToString()
        {
            return this.Name;
        }
    }
}
