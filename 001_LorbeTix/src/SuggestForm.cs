// claimed
