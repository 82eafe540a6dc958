/*
 * Declares an empty options class holding only a parameterless constructor.
 */
namespace PandocWrapper {
	public class PandocOptions {
		public PandocOptions() {}
	}
}
