/*
 * Base behaviour of the managers that define their own Update; the hooks of LocalMono stay
 * available to them.
 */
public class LocalMono2 : LocalMono
{
}
