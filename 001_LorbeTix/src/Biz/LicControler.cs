namespace LorbeTix.Biz
{
}
