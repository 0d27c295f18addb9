/*
 * Describes a pod model's geometry and rotation behaviour and moves it to and from XML. Read walks
 * the child elements of the current node, matches each by name and converts its text with the
 * Conversion and BenchData helpers. Write emits the same element names as flat siblings. Since
 * both work on bare child elements, the caller owns the surrounding element: it positions the
 * reader before the first child and opens and closes the parent around Write. Clone gives an
 * independent copy, and PodData extends this class with per-pod placement state.
 */
using System;
using System.Resources;
using System.Xml;
using System.Drawing;
using System.Runtime.InteropServices;

using RalneVo.ClassLibraries;

namespace RalneVo.WorkBed.v2
	{
			/// <summary>
			/// Several names share one value, so aliases compare equal. For example, Rotate,
			/// Rotating and Complete all equal RotationFree (1), and
			/// Rotation90PerpendicularPosition equals RotationStep90 (-1). The number, not the
			/// name, is what gets stored in XML.
			/// </summary>
			public enum  PodRotationMode
		{
			RotationStep90 = -1,
			RotationNone = 0,
			RotationFree = 1,
			RotationStep180 = 2,
			// Names other parts use for the freely rotating pod.
			Complete = RotationFree,
			Rotating = RotationFree,
			Rotate = RotationFree,
			// Names of 039 for the pods that stand perpendicular to the rail.
			NoRotation_PerpendicularPosition = RotationNone,
			Rotation90PerpendicularPosition = RotationStep90
        }

        [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
		public class PodParameters
		{
            public string Name;
			public string ImageName;
            public double Length;
            public double Height;
            public double BaseLength;
		    public double BaseHeight;

			public short AvailablePods;
			
			public double BaseXOffset;
			public double BaseYOffset;
			
			public double Length2;
			public double Height2;
			
			public double OffsetX2;
			public double OffsetY2;

			public PodRotationMode PodRotation;
			
			public double ShowedYOffset;
			public double OffsetYPodFulcrum;
			public double OffsetYBaseFulcrum;

			public bool Turnbuckle;
			public bool TurnbuckleHorizontal;

			public double DiameterArbor;
			public double DiameterClampingDisc;

			public System.Drawing.Color ColorArbor;
			
			public double VacuumOffset;
			public double RotationStep;
			
			public double OffsetXPodFulcrum;
			public double OffsetXBaseFulcrum;

			public double TicknessPod;
			public double TicknessBase;
			/// <summary>
			/// Reads until the first node that is not an element start, and returns true on every
			/// path. After each ReadString the reader sits on that child's end tag, so the next
			/// Read moves to the following sibling. The enclosing end tag, or any other non-element
			/// node, stops the loop. A missing element leaves its field unchanged, and a malformed
			/// AvailablePods or PodRotation value throws from Parse instead of returning false.
			/// </summary>
			internal bool Read(XmlReader reader)
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "Name":
								Name = reader.ReadString();
								break;
							
							case "ImageName":
								ImageName = reader.ReadString();
								break;
							
							case "Length":
								Length = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "Height":
								Height = Conversion.StringToDouble(reader.ReadString());
								break;

							case "BaseLength":
								BaseLength = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "BaseHeight":
								BaseHeight = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "AvailablePods":
								// Int16.Parse accepts only whole numbers within -32768..32767; for
								// example, "40000" throws OverflowException and "2.5" throws
								// FormatException.
								AvailablePods = Int16.Parse(reader.ReadString());
								break;
							
							case "BaseXOffset":
								BaseXOffset = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "BaseYOffset":
								BaseYOffset = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "PodRotation":
								// The cast does not check that the number names a member: "-1"
								// gives RotationStep90, while "7" is kept as an undefined
								// PodRotationMode value.
								PodRotation = (PodRotationMode) Int32.Parse(reader.ReadString());
								break;
							
							case "ShowedYOffset":
								ShowedYOffset = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "OffsetYPodFulcrum":
								OffsetYPodFulcrum = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "OffsetYBaseFulcrum":
								OffsetYBaseFulcrum = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "Turnbuckle":
								Turnbuckle = BenchData.StringToBool(reader.ReadString());
								break;

							case "TurnbuckleHorizontal":
								TurnbuckleHorizontal = BenchData.StringToBool(reader.ReadString());
								break;

							case "DiameterArbor":
								DiameterArbor = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "DiameterClampingDisc":
								DiameterClampingDisc = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "ColorArbor":
								ColorArbor =  BenchData.StringToColor(reader.ReadString());
								break;
							
							case "VacuumOffset":
								VacuumOffset = Conversion.StringToDouble(reader.ReadString());
								break;

							case "RotationStep":
								RotationStep = Conversion.StringToDouble(reader.ReadString());
								break;

							case "OffsetX2":
								OffsetX2 = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "OffsetY2":
								OffsetY2 = Conversion.StringToDouble(reader.ReadString());
								break;

							case "Length2":
								Length2 = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "Height2":
								Height2 = Conversion.StringToDouble(reader.ReadString());
								break;

							case "OffsetXPodFulcrum":
								OffsetXPodFulcrum = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "OffsetXBaseFulcrum":
								OffsetXBaseFulcrum = Conversion.StringToDouble(reader.ReadString());
								break;

							case "TicknessPod":
								TicknessPod = Conversion.StringToDouble(reader.ReadString());
								break;
							
							case "TicknessBase":
								TicknessBase = Conversion.StringToDouble(reader.ReadString());
								break;

							// Unknown elements have their text consumed, so the loop resumes at
							// the next sibling rather than stopping.
							default:
								reader.ReadString();
								break;
						}
					}
					else
					{
						// Ends on the first non-element node, which is normally the parent's end
						// tag; whitespace nodes, if the reader reports them, would also end the
						// read here.
						return true;
					}
				}
				return true;
			}

			/// <summary>
			/// Writes every field as a sibling element with no wrapper, and always returns true.
			/// The element names match Read's cases, and since Read dispatches by name, the
			/// differing order does not matter.
			/// </summary>
			internal bool Write(XmlWriter writer)
			{
				writer.WriteElementString("Name", Name);
				writer.WriteElementString("ImageName", ImageName);
				writer.WriteElementString("Length",  Conversion.DoubleToString(Length));
                writer.WriteElementString("Height",  Conversion.DoubleToString(Height));
                writer.WriteElementString("BaseLength",  Conversion.DoubleToString(BaseLength));
                writer.WriteElementString("BaseHeight",  Conversion.DoubleToString(BaseHeight));
                writer.WriteElementString("AvailablePods",  AvailablePods.ToString());

                writer.WriteElementString("BaseXOffset",  Conversion.DoubleToString(BaseXOffset));
                writer.WriteElementString("BaseYOffset",  Conversion.DoubleToString(BaseYOffset));
                
				// Stores the numeric enum value so that Read's Int32.Parse can restore it;
				// RotationStep90 is written as "-1".
				writer.WriteElementString("PodRotation",  ((int) PodRotation).ToString());
                writer.WriteElementString("ShowedYOffset",  Conversion.DoubleToString(ShowedYOffset));
                writer.WriteElementString("OffsetYPodFulcrum",  Conversion.DoubleToString(OffsetYPodFulcrum));
                writer.WriteElementString("OffsetYBaseFulcrum",  Conversion.DoubleToString(OffsetYBaseFulcrum));

				writer.WriteElementString("Turnbuckle",  BenchData.BoolToString(Turnbuckle));
				writer.WriteElementString("TurnbuckleHorizontal",  BenchData.BoolToString(TurnbuckleHorizontal));

				writer.WriteElementString("DiameterArbor", Conversion.DoubleToString(DiameterArbor));
				writer.WriteElementString("DiameterClampingDisc", Conversion.DoubleToString(DiameterClampingDisc));
				writer.WriteElementString("ColorArbor",  BenchData.ColorToString(ColorArbor));

				writer.WriteElementString("VacuumOffset", Conversion.DoubleToString(VacuumOffset));
				writer.WriteElementString("RotationStep", Conversion.DoubleToString(RotationStep));

				writer.WriteElementString("Length2", Conversion.DoubleToString(Length2));
				writer.WriteElementString("Height2", Conversion.DoubleToString(Height2));
				writer.WriteElementString("OffsetX2", Conversion.DoubleToString(OffsetX2));
				writer.WriteElementString("OffsetY2", Conversion.DoubleToString(OffsetY2));			
				
				writer.WriteElementString("OffsetXPodFulcrum", Conversion.DoubleToString(OffsetXPodFulcrum));
				writer.WriteElementString("OffsetXBaseFulcrum", Conversion.DoubleToString(OffsetXBaseFulcrum));

				writer.WriteElementString("TicknessPod", Conversion.DoubleToString(TicknessPod));
				writer.WriteElementString("TicknessBase", Conversion.DoubleToString(TicknessBase));

				return true;
			}

            /// <summary>
            /// MemberwiseClone keeps the runtime type, so on a PodData this still returns a
            /// PodData. All fields are value types, strings or Color, so the copy shares nothing
            /// that can change.
            /// </summary>
            public PodParameters Clone()
            {
                return (PodParameters) this.MemberwiseClone();
            }
        }
}
