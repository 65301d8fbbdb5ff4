/*
 * Describes a named viewpoint on the model: a viewing direction, an up vector and the names of the
 * layers to show. Static factories build the front, left, top, isometric and 3D views, plus
 * sections per bay side and per level whose names carry their index. ApplyLayersState then
 * switches each layer of a DisplayList on or off from that list. Identity rests on Name alone, and
 * Name prefixes drive IsSide and IsTop, so renaming a view changes both how it compares and how it
 * is classified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using BrabeVex.Geometry.Double;
using BrabeVex.GraphicsSystem.SlimDX;

namespace BrabeVex
{
    [Serializable]
    public class View
    {
        public const string FRONT = "Front";
        public const string LEFT = "Left";
        public const string RIGHT = "Right";
        public const string SW_ISOMETRIC = "SW";
        public const string VIEW_3D = "3D";
        public const string TOP = "Top";
        private decimal levelZ;
        /// <summary>
        /// Level and bay side index use -1 for "not a section"; LocalName tests them before Name,
        /// and DefaultValue(-1) keeps them out of the XML when unset.
        /// </summary>
        private int level = -1;
        private int baySideIndex = -1;

        public View()
        {
            // Up defaults to +Z, which the bay-side section keeps. Creating the list here is what
            // lets the factories' LayersToDisplay = { ... } initializers add to it and lets
            // CreateLevelSection call Add.
            this.Up = new Vector3d(0, 0, 1);
            LayersToDisplay = new List<string>();
        }

        /// <summary>
        /// Bay side 0 reuses the left view's annotation layer; side n above 0 shows the section
        /// layer numbered n + 1, so side 2 shows "Section sur la file 3 - Annotations".
        /// </summary>
        public static View CreateBaySideSection(int baySide)
        {
            return new View
            {
                Name = "BaySideSection" + baySide,
                Direction = Vector3d.XAxis,
                baySideIndex = baySide,
                LayersToDisplay =
                {
                    baySide == 0 ? "Gauche - Annotations" : String.Format("Section sur la file {0} - Annotations", baySide + 1)
                }
            };
        }

        public static View Create3D()
        {
            // Shares the isometric direction, up vector and layers and differs only in Name, which
            // is enough for Equals to treat it as another view.
            View view = CreateSWIsometric();
            view.Name = VIEW_3D;
            return view;
        }

        public static View CreateFront()
        {
            return new View
                {
                    Name = FRONT,
                    Direction = Vector3d.YAxis,
                    Up = Vector3d.ZAxis,
                    LayersToDisplay =
                    {
                        "Face - Annotations",
                        "Face - Cote sol - 1er plancher"
                    }
                };
        }

        public static View CreateSWIsometric()
        {
            // Up is the direction crossed with (−1, 1, 0), a vector perpendicular to it; (1, 1,
            // −1) × (−1, 1, 0) = (1, 1, 2), which is perpendicular to the direction and has a
            // positive Z.
            Vector3d direction = new Vector3d(1, 1, -1);
            return new View
                {
                    Name = SW_ISOMETRIC,
                    Direction = direction,
                    Up = direction.Cross(new Vector3d(-1, 1, 0)),
                    LayersToDisplay =
                        {
                            "Face - Annotations",
                            "Dessus - Repères de file"

                        }
                };
        }

        public static View CreateLeft()
        {
            return new View
            {
                Name = LEFT,
                Direction = Vector3d.XAxis,
                Up = Vector3d.ZAxis,
                LayersToDisplay =
                    {
                        "Gauche - Annotations"
                    }
            };
        }

        public static View CreateTop()
        {
            // Looks straight down along −Z with +Y as up, the same pairing CreateLevelSection
            // uses.
            return new View
            {
                Name = TOP,
                Direction = Vector3d.ZAxis.Negate(),
                Up = Vector3d.YAxis,
                LayersToDisplay =
                    {
                        "Dessus - Annotations",
                        "Dessus - Repères de file",
                        "Dessus - Repères de file travées"
                    }
            };
        }

        public bool IsFront
        {
            get { return String.Compare(this.Name, FRONT) == 0; }
        }

        public bool IsSide
        {
            get
            {
                if (String.Compare(this.Name, LEFT) == 0 || String.Compare(this.Name, RIGHT) == 0)
                    return true;
                // Bay-side sections count as side views through their "BaySideSection" name
                // prefix, so the prefix here and in CreateBaySideSection must stay the same.
                if (this.Name.StartsWith("BaySideSection"))
                    return true;
                return false;
            }
        }

        public bool IsTop
        {
            get
            {
                if (String.Compare(this.Name, TOP) == 0)
                    return true;
                // Level sections count as top views through the "LevelSection" prefix set in
                // CreateLevelSection.
                if (this.Name.StartsWith("LevelSection"))
                    return true;
                return false;
            }
        }

        [XmlIgnore]
        public string LocalName
        {
            get
            {
                // Sections come first: a bay-side section shows its index plus one in the Section
                // text, and a level section shows its Z height, not its index, formatted in the
                // current culture.
                if (this.baySideIndex != -1)
                    return String.Format(BrabeVexStrings.Section, this.baySideIndex + 1);
                if (this.level != -1)
                    return String.Format(BrabeVexStrings.Level, this.levelZ);
                switch (this.Name)
                {
                    case FRONT:
                        return BrabeVexStrings.Front;

                    case LEFT:
                        return BrabeVexStrings.Left;

                    case TOP:
                        return BrabeVexStrings.Top;

                    case RIGHT:
                        return BrabeVexStrings.Right;

                    case SW_ISOMETRIC:
                        return BrabeVexStrings.SwIsometric;

                    default:
                        // Names with no case, the 3D view among them, are shown as stored.
                        return this.Name;
                }
            }
        }

        public Vector3d Direction { get; set; }

        public List<string> LayersToDisplay { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Direction vers le haut
        /// </summary>
        public Vector3d Up { get; set; }

        public static View CreateLevelSection(int level, decimal z)
        {
            View result = new View
            {
                Name = "LevelSection" + level,
                Direction = Vector3d.ZAxis.Negate(),
                Level = level,
                LevelZ = z,
                Up = Vector3d.YAxis
            };
            // Level 0 shows the plain top-view annotation and row marker layers; a higher level
            // shows the section layer named after z, so z = 2.5 gives "Section sur le niveau + 2.5
            // - Annotations" with the current culture's decimal separator.
            if (level == 0)
            {
                result.LayersToDisplay.Add("Dessus - Annotations");
                result.LayersToDisplay.Add("Dessus - Repères de file");
            }
            else
            {
                result.LayersToDisplay.Add(String.Format("Section sur le niveau + {0} - Annotations", z));
            }
            return result;
        }

        public void ApplyLayersState(DisplayList displayList)
        {
            foreach (string layerName in displayList.Layers.Keys)
            {
                // Names are matched exactly: layers not in the list are turned off and listed ones
                // on, while listed names with no matching layer are ignored.
                displayList.Layers[layerName].IsOff = !LayersToDisplay.Contains(layerName);
            }
        }

        public override bool Equals(object obj)
        {
            View that = obj as View;
            if (that == null) return false;
            // Two views with the same name are equal even when their direction or layers differ,
            // and GetHashCode follows the same rule.
            return this.Name == that.Name;
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            return LocalName;
        }

        [XmlAttribute]
        [DefaultValue(-1)]
        public int BaySideIndex
        {
            get
            {
                return this.baySideIndex;
            }
            set
            {
                this.baySideIndex = value;
            }
        }

        [XmlAttribute]
        [DefaultValue(-1)]
        public int Level
        {
            get
            {
                return this.level;
            }
            set
            {
                this.level = value;
            }
        }

        public decimal LevelZ
        {
            get
            {
                return this.levelZ;
            }
            set
            {
                this.levelZ = value;
            }
        }
    }
}
