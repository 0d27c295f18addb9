/*
 * Keeps an ordered chain of displacements in which each new linear segment starts where the
 * previous one ends. The starting displacement given to the constructor is held apart and is not
 * stored or counted in the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.ISO.Instructions;
using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.ISO.Actions
{
	public class DisplacementsSequence : LinkedList<Displacement>
	{
		private Displacement _firstDisplacement;

		public DisplacementsSequence(Displacement firstpos)
		{
			Trace.Method();
			_firstDisplacement = firstpos;
		}

		private void AddDisplacement(Displacement d)
		{
			LinkedListNode<Displacement> ld = new LinkedListNode<Displacement>(d);
			this.AddLast(ld);
		}

		/// <summary>
		/// Returns the last added displacement, or the starting one while the list is empty, so the
		/// first segment starts from it.
		/// </summary>
		private Displacement LastPositionInSequence()
		{
			if (this.Count > 0)
				return this.Last.Value;
			else
				return _firstDisplacement;
		}
		public void AddSegment(Action.ActionBasicInfo actionbasicinfo, Kinematics k, OutfitSelectorValue o, Displacement.ToolPointData tpd, InterpolationDisplacement.FeedRateAndRelatedInfo ft)
		{
			LinearSegment displacement =
				new LinearSegment(actionbasicinfo, k, o, this.LastPositionInSequence(),tpd, ft);
			AddDisplacement(displacement);
		}

		/// <summary>
		/// Counts only added segments: 1 gives "1 Displacement", while 0 or 3 give the plural form.
		/// </summary>
		public override string ToString()
		{
			return this.Count + (this.Count == 1 ? " Displacement" : " Displacements");
		}
	}
}
