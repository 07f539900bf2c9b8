/// <summary>
/// Something that takes damage of type T.
/// </summary>
public interface IDamagable<T> {
	void TakeDamage(T damage);
}
