-- The membership store of the Account pages: the Users table that Mono's SQLite membership provider queries.
CREATE TABLE Users (
  pId CHAR(36) NOT NULL PRIMARY KEY,
  Username VARCHAR(255) NOT NULL,
  ApplicationName VARCHAR(255) NOT NULL,
  Email VARCHAR(128),
  Comment VARCHAR(255),
  Password VARCHAR(255) NOT NULL,
  PasswordQuestion VARCHAR(255),
  PasswordAnswer VARCHAR(255),
  IsApproved BIT,
  LastActivityDate DATETIME,
  LastLoginDate DATETIME,
  LastPasswordChangedDate DATETIME,
  CreationDate DATETIME,
  IsLockedOut BIT,
  LastLockedOutDate DATETIME,
  FailedPasswordAttemptCount INT,
  FailedPasswordAttemptWindowStart DATETIME,
  FailedPasswordAnswerAttemptCount INT,
  FailedPasswordAnswerAttemptWindowStart DATETIME
);
