namespace LorbeTix.PaiPai
{
}
