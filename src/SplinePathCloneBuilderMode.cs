/// <summary>
/// Lists two clone modes, individual or group, with explicit values 0 and 1.
/// </summary>
public enum SplinePathCloneBuilderMode {
	CloneIndividual = 0,
	CloneGroup = 1
}
