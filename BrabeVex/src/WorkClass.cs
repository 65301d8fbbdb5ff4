/*
 * Wraps a WorkClassEnum value with its class number, its display name and its uniformly
 * distributed load, from 0.75 kN/m² for class 1 up to 6 kN/m² for class 6. A static constructor
 * builds one shared instance per class, reached through Class_1 to Class_6. Setting Value stores
 * the enum and formats the name through the WorkClass resource. ToString returns whichever name
 * the constructor or the setter wrote last.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
    [Serializable]
    public class WorkClass
    {
        /// <summary>
        /// A public field, so it can be set apart from Value; it stays empty on a parameterless
        /// instance until Value is assigned.
        /// </summary>
        public string name = "";
        private WorkClassEnum workClass;

        public WorkClass()
        {
        }

        /// <summary>
        /// The name set by the Value setter, which runs first, is overwritten at once here.
        /// </summary>
        public WorkClass(WorkClassEnum cls)
        {
            Value = cls;
            // (int)cls takes the enum's underlying value, whereas Number maps each case
            // explicitly; the two agree only when Class1 to Class6 are numbered 1 to 6.
            name = String.Format("{0} {1}", BrabeVexStrings.Class, (int)cls);
        }

        public int Number
        {
            get
            {
                // An unset or out-of-range enum value throws ApplicationException instead of
                // yielding a number.
                switch (this.workClass)
                {
                    case WorkClassEnum.Class1:
                        return 1;

                    case WorkClassEnum.Class2:
                        return 2;

                    case WorkClassEnum.Class3:
                        return 3;

                    case WorkClassEnum.Class4:
                        return 4;

                    case WorkClassEnum.Class5:
                        return 5;

                    case WorkClassEnum.Class6:
                        return 6;

                    default:
                        throw new ApplicationException("Classe d'échafaudage inconnue");
                }
            }
        }

        public Pressure UniformlyDistributedLoad
        {
            get
            {
                // Class 1 gives 0.75 kN/m², that is 75 daN/m²; each of the six classes maps to a
                // fixed value, and any other value throws as Number does.
                switch (this.workClass)
                {
                    case WorkClassEnum.Class1:
                        return Pressure.FromKiloNewtonPerSquareMeter(0.75m);

                    case WorkClassEnum.Class2:
                        return Pressure.FromKiloNewtonPerSquareMeter(1.5m);

                    case WorkClassEnum.Class3:
                        return Pressure.FromKiloNewtonPerSquareMeter(2m);

                    case WorkClassEnum.Class4:
                        return Pressure.FromKiloNewtonPerSquareMeter(3m);

                    case WorkClassEnum.Class5:
                        return Pressure.FromKiloNewtonPerSquareMeter(4.5m);

                    case WorkClassEnum.Class6:
                        return Pressure.FromKiloNewtonPerSquareMeter(6m);
                    
                    default:
                        throw new ApplicationException("Classe d'échafaudage inconnue");
                }
            }
        }

        public static WorkClass Class_1
        {
            // Slot 0 of the array is never filled, so each accessor indexes it by class number, 1
            // to 6.
            get { return classes[1]; }
        }

        public static WorkClass Class_2
        {
            get { return classes[2]; }
        }

        public static WorkClass Class_3
        {
            get { return classes[3]; }
        }

        public static WorkClass Class_4
        {
            get { return classes[4]; }
        }

        public static WorkClass Class_5
        {
            get { return classes[5]; }
        }

        public static WorkClass Class_6
        {
            get { return classes[6]; }
        }

        public WorkClassEnum Value
        {
            get
            {
                return this.workClass;
            }
            set
            {
                this.workClass = value;
                // String.Format receives the enum itself and so inserts its name: with the pattern
                // "Classe {0}", Class3 yields "Classe Class3". A value with no case leaves the
                // name as it was.
                switch (value)
                {
                    case WorkClassEnum.Class1:
                        this.name = String.Format(BrabeVexStrings.WorkClass, WorkClassEnum.Class1);
                        break;

                    case WorkClassEnum.Class2:
                        this.name = String.Format(BrabeVexStrings.WorkClass, WorkClassEnum.Class2);
                        break;

                    case WorkClassEnum.Class3:
                        this.name = String.Format(BrabeVexStrings.WorkClass, WorkClassEnum.Class3);
                        break;

                    case WorkClassEnum.Class4:
                        this.name = String.Format(BrabeVexStrings.WorkClass, WorkClassEnum.Class4);
                        break;

                    case WorkClassEnum.Class5:
                        this.name = String.Format(BrabeVexStrings.WorkClass, WorkClassEnum.Class5);
                        break;

                    case WorkClassEnum.Class6:
                        this.name = String.Format(BrabeVexStrings.WorkClass, WorkClassEnum.Class6);
                        break;
                }
            }
        }

        public override String ToString()
        {
            return this.name;
        }


        public String StandardName
        {
            // Fixed English text built from the enum's integer value, so it ignores the UI
            // culture: a value of 6 gives "Class 6".
            get{ return String.Format("Class {0}", (int)Value); }
        }

        /// <summary>
        /// Runs once, before the type is first used; each entry goes through the
        /// WorkClass(WorkClassEnum) constructor, so the resource texts are read then, in the UI
        /// culture current at that moment.
        /// </summary>
        static WorkClass()
        {
            classes = new WorkClass[7];
            classes[1] = new WorkClass(WorkClassEnum.Class1);
            classes[2] = new WorkClass(WorkClassEnum.Class2);
            classes[3] = new WorkClass(WorkClassEnum.Class3);
            classes[4] = new WorkClass(WorkClassEnum.Class4);
            classes[5] = new WorkClass(WorkClassEnum.Class5);
            classes[6] = new WorkClass(WorkClassEnum.Class6);
        }

        private static readonly WorkClass[] classes;
    }
}
