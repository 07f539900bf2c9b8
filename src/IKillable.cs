/// <summary>
/// Something that can be killed.
/// </summary>
public interface IKillable {
	void kill();
}
