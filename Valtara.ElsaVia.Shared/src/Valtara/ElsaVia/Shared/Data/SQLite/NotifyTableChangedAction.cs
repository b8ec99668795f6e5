/*
 * Names the three kinds of table change: insert, update and delete.
 */
namespace Valtara.ElsaVia.Shared.Data.SQLite
{
    public enum NotifyTableChangedAction
	{
		Insert,
		Update,
		Delete
	}
}
