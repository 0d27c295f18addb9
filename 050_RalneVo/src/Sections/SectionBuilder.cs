// using RalneVo.Share.v2; (no file holds it; nothing of it is used)

namespace Sections {
	internal class SectionBuilder {
		private Machining.MachineProfile machine;

		internal SectionBuilder() {
		}

		internal SectionBuilder(Machining.MachineProfile profile) {
			machine=profile;
			profile.GetMatrix();
		}

		/// <summary>
		/// The new builder has no profile attached.
		/// </summary>
		internal SectionBuilder CreateEmpty() {
			return new SectionBuilder();
		}
	}
}
