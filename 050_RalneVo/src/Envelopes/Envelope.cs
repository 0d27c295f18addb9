/*
 * Reads one row of envelope parameters, row 1 of the machine profile matrix, into private fields
 * once at construction and exposes each through an accessor. Clone copies every value into a fresh
 * instance, and that instance's profile reference stays null.
 */
using System;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;

namespace Envelopes {
	internal class Envelope {
		private Machining.MachineProfile machine;

		private short active;

		private double attack;

		private double release;

		private double delay;

		private double decay;

		private double threshold;

		private double start;

		private double stop;

		private double sustain;

		private double limit;

		private double extraA;

		private double extraB;

		private double hold;

		private double finalLevel;

		internal Envelope() {
		}

		internal Envelope(Machining.MachineProfile profile) {
			machine=profile;
			double[,] matrix=profile.GetMatrix();
			// IsActive needs this to be exactly 1 after Convert.ToInt16 rounds, so 0.6 counts as
			// active, but 1.5 rounds to 2 and does not.
			active=Convert.ToInt16(matrix[1, 1]);
			attack=matrix[1, 3];
			release=matrix[1, 4];
			hold=matrix[1, 5];
			delay=matrix[1, 2];
			sustain=matrix[1, 9];
			decay=matrix[1, 10];
			threshold=matrix[1, 20];
			start=matrix[1, 14];
			stop=matrix[1, 17];
			limit=matrix[1, 19];
			// GetUpperBound(1) is the last column index, so this needs at least 28 columns;
			// narrower matrices leave extraA and extraB at 0.
			if(matrix.GetUpperBound(1)>=27) {
				extraA=matrix[1, 26];
				extraB=matrix[1, 27];
			}
			// Likewise finalLevel needs at least 32 columns, or it stays 0.
			if(matrix.GetUpperBound(1)>=31) {
				finalLevel=matrix[1, 31];
			}
		}

		internal double Sustain() {
			return sustain;
		}

		internal double Hold() {
			return hold;
		}

		internal double Threshold() {
			return threshold;
		}

		internal double Limit() {
			return limit;
		}

		internal double ExtraA() {
			return extraA;
		}

		internal bool IsActive() {
			return active==1;
		}

		internal double FinalLevel() {
			return finalLevel;
		}

		internal double ExtraB() {
			return extraB;
		}

		internal double Decay() {
			return decay;
		}

		internal double Attack() {
			return attack;
		}

		internal double Release() {
			return release;
		}

		internal double Delay() {
			return delay;
		}

		internal double Stop() {
			return stop;
		}

		internal double Start() {
			return start;
		}

		internal Envelope Clone() {
			return new Envelope {
				              sustain=sustain,
				              start=start,
				              stop=stop,
				              hold=hold,
				              threshold=threshold,
				              extraA=extraA,
				              limit=limit,
				              decay=decay,
				              finalLevel=finalLevel,
				              extraB=extraB,
				              attack=attack,
				              release=release,
				              delay=delay,
				              active=active
			              };
		}
	}
}
